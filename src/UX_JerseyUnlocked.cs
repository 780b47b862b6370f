/*
 * Shows a newly unlocked jersey. Show grants the jersey through the store, loads the UI player
 * model, applies the jersey's texture data and starts a coroutine that changes jersey and shorts
 * types every half second. It also swaps currentUI, saving the previous value. Hide and
 * HideWithoutNew restore that value and stop the cycling, but only Hide calls back into the
 * game-over screen to open the next queued unlock.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class UX_JerseyUnlocked : MonocleBehaviour
{
	UX_GameOver gameOver;
	MainDirector mainDirector;

	int currentId;
    public Text jerseyName;
	public UX_StarPlayerStudio playerStudio;

    string path = "Prefabs/Player/player_model_for_ui";

	MainTextureDirector texDirector;
	PlayerTextureData data;
	StoreDirector store;

    UI oldUI;
    UX_Manager manager;

	bool change = true;

	public void Init( UX_Manager m )
	{
        gameOver = m.gameOver;
        manager = m;
        mainDirector = m.mainDirector;
		texDirector = mainDirector.mainTextureDirector;
		store = mainDirector.storeDirector;

		playerStudio.Init( mainDirector.audioDirector );

		Initialize ();

	}

	public void Show ( int id, bool animate = true )
	{
		if ( animate )
		{
			ResetButtons();
		}

		if ( animate )
		{
			EntryAnimation();
		}

        currentId = id;

        jerseyName.text = manager.languageDirector.GetString("GAMEOVER_POPUP_NEWJERSEY");
        // IDs are 1-based: id 1 reads element 0, and ShowJerseySelect likewise passes currentId -
        // 1.
        data = texDirector.playerTextureData[id - 1];

        store.GiveJerseyType( id );


        playerStudio.AddModel(path, 21, false);
		
		gameObject.SetActive ( true );

		playerStudio.ToggleConfetti ( true );

		change = true;

		playerStudio.SetTexture(data);

		StartCoroutine ( SetJerseyType () );

        oldUI = mainDirector.currentUI;
		mainDirector.currentUI = UI.NEWJERSEYUNLOCK;
	}

	/// <summary>
	/// Each half second the jersey type advances by 1 or 2 and the shorts type by 0 or 1. Either
	/// wraps to 1 on reaching its ramp count. Example: with 4 jersey ramps, 3 + 2 = 5 wraps to 1,
	/// so type 0 is never used.
	/// </summary>
	IEnumerator SetJerseyType ()
	{
		int jrandom = 1;
		int srandom = 1;

		while ( change )
		{
			string jtype = "Type" + jrandom;
			string stype = "Type" + srandom;

			playerStudio.SetModelJersey ( jtype, stype );
			yield return new WaitForSeconds ( 0.5f );

			// Checked after the wait so that a hide during the pause ends the loop without another
			// change.
			if ( !change ) break;

			jrandom += Random.Range ( 1, 3 );
			srandom += Random.Range ( 0, 2 );

			if ( jrandom >= data.jerseyRamps.Count )
			{
				jrandom = 1;
			}

			if ( srandom >= data.shortRamps.Count )
			{
				srandom = 1;
			}
		}
	}

    public void ShowJerseySelect()
    {

        Hide(false);
        manager.jerseySelect.Show(true ,currentId - 1);
    }

    public void HideWithoutNew ()
    {
        if (oldUI != UI.NONE)
        {
            mainDirector.currentUI = oldUI;
        }

        gameObject.SetActive(false);
        change = false;

        StopAllCoroutines();

        playerStudio.RemoveModel(false);

        playerStudio.ToggleConfetti(false);
    }
    public void Hide ( bool animate = false )
	{
        if (oldUI != UI.NONE)
        {
            mainDirector.currentUI = oldUI;
        }

        gameObject.SetActive ( false );
		change = false;

		StopAllCoroutines ();

		playerStudio.RemoveModel ( false );

		// Advances the game-over unlock queue; HideWithoutNew skips this, so the remaining unlocks
		// are not shown.
		gameOver.StartUnlocks ();

		playerStudio.ToggleConfetti ( false );
	}


	void EntryAnimation ()
	{
	}

	void ResetButtons ()
	{
	}
}
