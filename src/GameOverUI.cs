/*
 * Shows the final score from the GameDirector, padded to two digits. Restarting hands that score
 * and a main-menu request to the MainDirector singleton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverUI : MonoBehaviour
{

	public Text score;
	public GameDirector gameDirector;

	// Use this for initialization
	void Start ()
	{
		// Single-digit scores get a leading zero, so 7 shows as "07".
		if (gameDirector.score < 10)
		{
			score.text = "0" + gameDirector.score.ToString();
		}
		else
		{
			score.text = gameDirector.score.ToString();
		}
	    
	}

    public void StartGame()
    {
        Singleton<MainDirector>.Instance.currentUI = UI.MAINMENU;
        Singleton<MainDirector>.Instance.currentScore = gameDirector.score;
    }
}
