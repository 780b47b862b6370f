/*
 * Builds the list of star player models for the saved slots from the StarPlayerManager on the
 * UI/StarPlayer prefab. Awake loads the manager, Init reads the three slot ids from GameStorage,
 * and UpdateModels repeats the lookup later. A slot id of 0 is skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarPlayerDirector : MonocleBehaviour {
	public StarPlayerManager starPlayerManager;
	public List<GameObject> starPlayerModel;
	private MainDirector mainDirector;
	private GameStorage gs;

	private string starPlayerManagerPrefab = "UI/StarPlayer";

	void Awake()
	{
		starPlayerManager = (Resources.Load (starPlayerManagerPrefab) as GameObject).GetComponent<StarPlayerManager> ();
	}

	public void Init(MainDirector d)
	{
		mainDirector = d;
		gs = mainDirector.gameStorage;

		int s1 = gs.starPlayer_1;
		int s2 = gs.starPlayer_2;
		int s3 = gs.starPlayer_3;

		starPlayerModel = new List<GameObject>();

		if (s1 != 0)
		{
			// Models are looked up by "star" plus the slot id, so id 3 reads the "star3" entry.
			starPlayerModel.Add (starPlayerManager.starPlayers["star" + s1]);
		}

		if (s2 != 0)
		{
			starPlayerModel.Add (starPlayerManager.starPlayers["star" + s2]);
		}

		if (s3 != 0)
		{	
			starPlayerModel.Add (starPlayerManager.starPlayers["star" + s3]);
		}

		Initialize ();
	}

	public void UpdateModels()
	{
		int s1 = gs.starPlayer_1;
		int s2 = gs.starPlayer_2;
		int s3 = gs.starPlayer_3;

		// A new list is assigned here, so references to the old starPlayerModel list keep the old
		// models.
		starPlayerModel = new List<GameObject>();

		if (s1 != 0)
		{
			starPlayerModel.Add (starPlayerManager.starPlayers["star" + s1]);
		}

		if (s2 != 0)
		{
			starPlayerModel.Add (starPlayerManager.starPlayers["star" + s2]);
		}

		if (s3 != 0)
		{	
			starPlayerModel.Add (starPlayerManager.starPlayers["star" + s3]);
		}
	}
}
