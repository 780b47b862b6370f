/*
 * Displays the current and best scores from the shared MainDirector and animates the panel in each
 * time it is enabled.
 */
using UnityEngine;

using DG.Tweening;

public class UI_GameOver : MonoBehaviour {

    public TextMesh currentText;
    public TextMesh highScoreText;

    public RectTransform bottomButton;
    public RectTransform yellowBar;

    MainDirector mainDirector;

    /// <summary>
    /// The score texts are filled before SetActive, so they are refreshed whether the panel is
    /// being shown or hidden.
    /// </summary>
    public void ToggleGameObject(bool em) {
        mainDirector = Singleton<MainDirector>.Instance;

        currentText.text = mainDirector.currentScore.ToString();
        highScoreText.text = mainDirector.gameStorage.PlayerHighScore.ToString();

        gameObject.SetActive(em);
    }

    void OnEnable() {

        // Zero-duration tweens snap the button to y = -100 and the bar to zero height. Both then
        // animate over 0.5 s, the bar with an elastic overshoot.
        bottomButton.DOAnchorPosY(-100, 0).SetEase(Ease.Linear);
        yellowBar.transform.localScale = new Vector3(1,0,1);

        bottomButton.DOAnchorPosY(0, .5f).SetEase(Ease.Linear);
        yellowBar.DOScaleY(1, .5f).SetEase(Ease.OutElastic);
    }

}
