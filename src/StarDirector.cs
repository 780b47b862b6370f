/*
 * Turns the three star-player slots kept in GameStorage into a list of star player GameObjects
 * taken from the StarPlayerSet prefab. Awake loads the set, Init stores the storage and builds the
 * list, and UpdateList rebuilds it later from the current slot values. A slot value of 0 means the
 * slot is empty and is skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarDirector : MonocleBehaviour {
	public StarPlayerSet starPlayerSet;
	public List<GameObject> starPlayerList;
	private MainDirector mainDirector;
	private GameStorage gameStorage;

	private string starPlayerSetPrefab = "Prefabs/StarPlayerData/StarPlayerSet";

	void Awake()
	{
		starPlayerSet = (Resources.Load (starPlayerSetPrefab) as GameObject).GetComponent<StarPlayerSet> ();
	}

	public void Init(MainDirector m)
	{
		mainDirector = m;
		gameStorage = m.gameStorage;

		int s1 = gameStorage.starPlayer_1;
		int s2 = gameStorage.starPlayer_2;
		int s3 = gameStorage.starPlayer_3;

		// Entries go in slot order 1, 2, 3, so the list holds zero to three objects, and two slots
		// with the same id add the same object twice.
		starPlayerList = new List<GameObject>();

		// STAR PLAYER 1
		if (s1 != 0)
		{
			StarPlayerData d = null;
			starPlayerSet.starPlayerData.TryGetValue (s1, out d);
			starPlayerList.Add (d.starPlayer);
		}

		// STAR PLAYER 2
		if (s2 != 0)
		{
			StarPlayerData d = null;
			starPlayerSet.starPlayerData.TryGetValue (s2, out d);
			starPlayerList.Add (d.starPlayer);

		}

		// STAR PLAYER 3
		if(s3 != 0)
		{
			StarPlayerData d = null;
			starPlayerSet.starPlayerData.TryGetValue (s3, out d);
			starPlayerList.Add (d.starPlayer);
		}

		Initialize ();
	}

	public void UpdateList()
	{
		// Empties and refills the same list object, so any holder of starPlayerList sees the new
		// contents. It needs Init to have set gameStorage and starPlayerList.
		starPlayerList.Clear ();

		int s1 = gameStorage.starPlayer_1;
		int s2 = gameStorage.starPlayer_2;
		int s3 = gameStorage.starPlayer_3;

		// STAR PLAYER 1
		if (s1 != 0)
		{
			StarPlayerData d = null;
			starPlayerSet.starPlayerData.TryGetValue (s1, out d);
			starPlayerList.Add (d.starPlayer);
		}

		// STAR PLAYER 2
		if (s2 != 0)
		{
			StarPlayerData d = null;
			starPlayerSet.starPlayerData.TryGetValue (s2, out d);
			starPlayerList.Add (d.starPlayer);

		}

		// STAR PLAYER 3
		if(s3 != 0)
		{
			StarPlayerData d = null;
			starPlayerSet.starPlayerData.TryGetValue (s3, out d);
			starPlayerList.Add (d.starPlayer);
		}
	}
}
