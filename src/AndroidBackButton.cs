/*
 * Turns the Android back key into an action chosen by currentState. From the main menu the app
 * goes to the background. During play or pause it calls GamePause and switches the state between
 * the two. After game over it reloads PlayScene. Init must supply the GameDirector before play or
 * pause states are used.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidBackButton : MonoBehaviour 
{
    GameDirector gameDirector;

    public const int MAIN_MENU = 1;
    public const int GAME_PLAY = 2;
    public const int GAME_PAUSE = 3;
    public const int GAME_OVER = 4;
    /// <summary>
    /// This starts at 0, which matches no case, so the back key does nothing until something
    /// assigns one of the constants.
    /// </summary>
    public int currentState;

    public void Init( GameDirector g)
    {
        gameDirector = g;
    }

    void SwitchState(int curr )
    {
        switch (curr)
        {
            case MAIN_MENU:

                // This reaches the current Android activity and calls moveTaskToBack, which sends
                // the app to the background instead of quitting. Both Java handles are then
                // disposed to release their references.
                AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call<bool>("moveTaskToBack", true);
                activity.Dispose();
                activityClass.Dispose();
                break;
            case GAME_PLAY:
                gameDirector.GamePause();
                currentState = GAME_PAUSE;
                break;
            // Play and pause both call GamePause and only swap currentState, so repeated presses
            // alternate between the two states.
            case GAME_PAUSE:
                gameDirector.GamePause();
                currentState = GAME_PLAY;
                break;
            case GAME_OVER:
                SceneManager.LoadScene("PlayScene");
                currentState = MAIN_MENU;
                break;
            default:
                break;
        }
    }

    void Update() 
    {
		// Unity reports the Android back key as KeyCode.Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
            SwitchState(currentState);
        }
    }
}
