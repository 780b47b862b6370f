/*
 * Shows a newly unlocked star player. Show looks up the player by ID and, when found, sets the
 * name label and loads the model. It grants the player through the store even if the lookup fails,
 * then swaps currentUI while saving the old value. Hide restores that value, removes the model and
 * confetti, and calls StartUnlocks so the next queued unlock appears. HideWithoutNewUnlocks does
 * the same without advancing the queue.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UX_StarPlayerUnlocked : MonocleBehaviour
{
    UX_GameOver gameOver;
	StarPlayerSet starDataSet;
	StoreDirector store;
	MainDirector mainDirector;

	public UX_StarPlayerStudio starPlayerStudio;

	public Text playerName;

	int currentId;
    UI oldUI;
    UX_Manager manager;

	public void Init ( UX_Manager m )
	{
        gameOver = m.gameOver;
        manager = m;
        mainDirector = manager.mainDirector;
		starDataSet = mainDirector.starPlayerDirector.starPlayerSet;
		store = mainDirector.storeDirector;

		starPlayerStudio.Init ( mainDirector.audioDirector );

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

        StarPlayerData data;

        if (starDataSet.starPlayerData.TryGetValue(id, out data))
        {
            playerName.text = data.playerName + "\n" + manager.languageDirector.GetString("GAMEOVER_POPUP_NEWSTAR");
            starPlayerStudio.AddModel(data.starPlayerModel, 21, false);
        }
        else
        {
            Debug.Log("STAR DATA NOT FOUND");
        }


        store.GiveStarPlayer( id );
		
		gameObject.SetActive ( true );

		starPlayerStudio.ToggleConfetti ( true );

        oldUI = mainDirector.currentUI;
		mainDirector.currentUI = UI.STARPLAYERUNLOCK;
	}

	public void ShowStarSelect ()
	{
		Hide ( false );
		// Passes currentId unchanged, unlike the jersey panel, which passes currentId - 1.
		manager.starPlayerSelect.Show ( true, currentId );
	}

    public void HideWithoutNewUnlocks()
    {
        if (oldUI != UI.NONE)
        {
            mainDirector.currentUI = oldUI;
        }

        gameObject.SetActive(false);

        starPlayerStudio.RemoveModel(false);

        starPlayerStudio.ToggleConfetti(false);
    }

    public void Hide(bool animate = false)
	{
        // The saved UI is restored only when it is not UI.NONE; otherwise currentUI stays
        // STARPLAYERUNLOCK.
        if (oldUI != UI.NONE)
        {
            mainDirector.currentUI = oldUI;
        }

        gameObject.SetActive ( false );

		starPlayerStudio.RemoveModel ( false );

		gameOver.StartUnlocks ();

		starPlayerStudio.ToggleConfetti ( false );
	}


	void EntryAnimation ()
	{
	}

	void ResetButtons ()
	{
	}
}
