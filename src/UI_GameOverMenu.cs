/*
 * Shows the final score of the GameDirector handed to Init. It offers either reloading the play
 * scene with that score stored in MainDirector, or continuing from the last player.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GameOverMenu : MonocleBehaviour {

    GameDirector gameDirector;
    public UnityEngine.UI.Text score;

    /// <summary>
    /// Init must run before Start, because Start reads gameDirector.score.
    /// </summary>
    public void Init(GameDirector g) {
        gameDirector = g;
        Initialize();
    }

    void Start() {

        // Scores below 10 are padded to two digits, so 7 is shown as "07" and 12 as "12".
        if (gameDirector.score < 10)
        {
            score.text = "0" + gameDirector.score.ToString();
        }
        else
        {
            score.text = gameDirector.score.ToString();
        }
    }

    public void ToggleGameObject(bool em) {
        gameObject.SetActive(em);
    }

    public void PlayScene() {
        Singleton<MainDirector>.Instance.currentUI = UI.GAMEOVER;
        Singleton<MainDirector>.Instance.currentScore = gameDirector.score;

        UnityEngine.SceneManagement.SceneManager.LoadScene("PlayScene");
    }

    public void ContinueGame() {
        ToggleGameObject(false);
        gameDirector.ResetGameToLastPlayer();
    }
}
