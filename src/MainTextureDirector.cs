/*
 * Loads the player, environment and enemy texture data from Resources and works out which head,
 * jersey and shorts textures and ramp names the saved player look uses. Init must run first. It
 * takes the MainDirector, whose GameStorage supplies the model index and kit keys, loads every
 * data set, fills the public fields and only then calls Initialize. After that,
 * GetTextureDataOfType answers lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainTextureDirector : MonocleBehaviour {
	private MainDirector director;
	public List<PlayerTextureData> playerTextureData;
	public string headTexture;
	public string jerseyTexture;
	public string shortTexture;
	public string headName;
	public string jerseyName;
	public string shortName;
	public List<EnvironmentObject> environmentData;
	public List<EnemyTextureSet> enemyTextureSet;

	public string playerJerseyNumberSet = "Prefabs/Player/SquadNumbers/squad_numbers1";

	private string textureResourcePath = "Prefabs/TextureData";
	private string environmentResourcePath = "Prefabs/Environment/EnvironmentData";
	private string enemyTextureResourcePath = "Prefabs/EnemyTextureData/EnemyTextureData";

	public void Init(MainDirector d)
	{
		director = d;
		LoadTextureData ();
		GameStorage storage = director.gameStorage;

		int model = storage.modelNumber;
		string jersey = storage.jeryseyType;
		string shorts = storage.shortType;

		// modelNumber indexes the order that Resources.LoadAll returned, so it must lie between 0
		// and the number of texture prefabs minus one. The head ramp is always the "Type1" entry,
		// while the jersey and shorts ramps follow the stored kit keys.
		headTexture = playerTextureData[model].headTexture;
		jerseyTexture = playerTextureData [model].jerseyTexture;
		shortTexture = playerTextureData [model].shortsTexture;

		headName = playerTextureData[model].headRamps["Type1"];
		jerseyName = playerTextureData[model].jerseyRamps[jersey];
		shortName = playerTextureData[model].shortRamps[shorts];

		Initialize ();
	}

	void LoadTextureData()
	{
		playerTextureData = new List<PlayerTextureData> ();
		GameObject[] textureDataArray = Resources.LoadAll<GameObject>(textureResourcePath);

		for(int i = 0; i < textureDataArray.Length; i++)
		{
			playerTextureData.Add (textureDataArray [i].GetComponent<PlayerTextureData> ());
		}

		environmentData = (Resources.Load (environmentResourcePath) as GameObject).GetComponent<EnvironmentData> ().environmentDetails;
		enemyTextureSet = (Resources.Load (enemyTextureResourcePath) as GameObject).GetComponent<EnemyTextureData> ().textureData;

	}

	public PlayerTextureData GetTextureDataOfType(PlayerJerseyType t)
	{
		if (NotInitialized()) { return null; }

		// Returns the first loaded entry whose type matches, or null when Init has not run or
		// nothing matches.
		return playerTextureData.Find((PlayerTextureData p)=> { return p.type == t; });
	}
}
