/*
 * Routes the UI to whichever screen MainDirector currently records. Init and the store close
 * button both call switchUI, which shows the panels for that screen. Init also loads the coin
 * display before handing it to the interval gift.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class UI_Manager : MonoBehaviour {

    public UI_MainMenuPanel mainMenuPanel;
    public UI_StarPlayerPanel starPlayerPanel;
    public UI_JerseyPanelScript jerseyPanel;
    public UI_StoreScript storePanel;
    public UI_GameOver gameOver;

    public UI_MilsScript milScript;

    public UI_IntervalGift intervalGift;

    public UI_CameraController cameraController;

	// Use this for initialization
	void Start () {
        // Resets time to normal speed and keeps the physics step at 0.02 s scaled by it, so a time
        // scale of 1 gives a 0.02 s step.
        Time.timeScale = 1;
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
	}

    public void Init()
    {
        switchUI(MainDirector.Instance.currentUI);

        milScript.Init();
        intervalGift.Init(milScript);
    }

    void switchUI(UI screens)
    {
        switch (screens)
        {
            case UI.MAINMENU:
                mainMenuPanel.Button_ToggleGameObject(true);
                milScript.ToggleGameObject(true);
                break;
            case UI.JERSEY:
                jerseyPanel.Button_ToggleGameObject(true);
                break;
            case UI.STARPLAYER:
                starPlayerPanel.Button_ToggleGameObject(true);
                break;
            case UI.STORE:
                storePanel.Button_ToggleGameObject(true);
                break;
            case UI.SETTINGS:
                break;
            case UI.CREDITS:
                break;
            case UI.GAMEOVER:
                mainMenuPanel.ActiveBackGround(true);
                cameraController.CameraToGameOver();
                gameOver.ToggleGameObject(true);
                milScript.ToggleGameObject(true);
                break;
        }
    }


    /// <summary>
    /// The jersey panel sets currentUI to JERSEY when it is enabled, so closing the store returns
    /// to the last recorded screen, such as the jersey panel.
    /// </summary>
    public void StoreCloseButton()
    {
       
        // Grab current ui out from main director
        switchUI(MainDirector.Instance.currentUI);


    }

}
