/*
 * Plays a goal banner each time the object is enabled: it pops in with a bounce, holds, then grows
 * to 15x while fading out, and finally deactivates itself.
 */
using UnityEngine;

using DG.Tweening;

public class UI_GoalText : MonoBehaviour {

    public UnityEngine.UI.Text text;
    Sequence seq;

    public void ActiveGameObject() {
        gameObject.SetActive(true);
    }

    void OnEnable() {

        // The flag is raised only while this sequence is built, so these tweens ignore
        // Time.timeScale while tweens created elsewhere keep the default.
        DOTween.defaultTimeScaleIndependent = true;
        transform.localScale = new Vector3(0, 0, 0);
        text.DOFade(1, 0);

        seq = DOTween.Sequence();
        seq.Append(transform.DOScale(new Vector3(1, 1, 1), .4f).SetEase(Ease.OutBounce));
        seq.AppendInterval(.2f);
        // OnComplete is attached to the sequence, so it fires after the whole run. Join runs the
        // 0.2 s fade alongside the 0.4 s scale-up.
        seq.Append(transform.DOScale(new Vector3(15, 15, 15), .4f)).OnComplete(onComplete);
        seq.Join(text.DOFade(0, .2f));

        DOTween.defaultTimeScaleIndependent = false;
    }

    void onComplete() {
        seq.Kill();
        gameObject.SetActive(false);
    }
}
