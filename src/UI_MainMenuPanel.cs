/*
 * Runs the main menu panel. On every enable it parks the menu buttons, cash display and drop-down
 * away from their resting pivots and tweens them back in. Its public methods show or hide the
 * panel and its separate background object in different combinations.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using HedgehogTeam.EasyTouch;

public class UI_MainMenuPanel : MonoBehaviour {

    public GameObject mainMenuObject;

    public UI_MilsScript milScript;

    // animation references
    public RectTransform dropDown;
    public RectTransform cash;

    public RectTransform freePlayButton;
    public RectTransform storeButton;
    public RectTransform jerseyButton;
    public RectTransform playWithStars;

    void OnEnable()
    {
        EntryAnimation();
    }

    void EntryAnimation()
    {
        ResetObjects();

        // After a 0.4 s pause all six tweens run together, since each is joined to the first;
        // their different durations stagger when they land.
        Sequence sequence = DOTween.Sequence();
        sequence.AppendInterval(0.4f);
        sequence.Append(jerseyButton.DOPivotY(0.0f, 0.2f).SetEase(Ease.OutBack));
        sequence.Join(storeButton.DOPivotY(0.0f, 0.2f).SetEase(Ease.OutBack));
        sequence.Join(playWithStars.DOPivotY(0.0f, 0.4f).SetEase(Ease.OutBack));
        sequence.Join(freePlayButton.DOPivotY(0.0f, 0.6f).SetEase(Ease.OutBack));
        sequence.Join(dropDown.DOPivotY(1.0f, 0.2f).SetEase(Ease.OutBack));
        sequence.Join(cash.DOPivotY(1.0f, 0.2f).SetEase(Ease.OutBack));
    }

    void ResetObjects()
    {
        // These pivots are the start points; the sequence returns the drop-down and cash to pivot
        // Y 1 and the four buttons to pivot Y 0.
        dropDown.pivot = new Vector2(1f, -2f);
        cash.pivot = new Vector2(0f, -2f); 
        jerseyButton.pivot = new Vector2(1f, 10f);
        storeButton.pivot = new Vector2(0f, 10f);
        freePlayButton.pivot = new Vector2(0.5f, 10f);
        playWithStars.pivot = new Vector2(0.5f, 10f);
    }

    public void ActiveBackGround(bool em)
    {
        mainMenuObject.SetActive(em);
    }

    // if lost - coroutine 1.5 sec wait
    public void GameOverReplayButton(bool em)
    {
        gameObject.SetActive(em);
        // The coroutine runs on MainDirector, so the delayed background toggle still happens after
        // this panel is deactivated, when it could no longer run coroutines itself.
        MainDirector.Instance.StartCoroutine(GameOverRoutine(em));
    }

    IEnumerator GameOverRoutine(bool em)
    {
        yield return new WaitForSeconds(1.5f);
        mainMenuObject.SetActive(em);
    }

    public void Button_ToggleGameObject(bool em)
    {
        mainMenuObject.SetActive(em);
        gameObject.SetActive(em);
    }

    public void PlayButton(bool em)
    {
        gameObject.SetActive(em);
    }

    public void ResetTutorial()
    {
        MainDirector.Instance.gameStorage.ResetTutorial();
    }
}
