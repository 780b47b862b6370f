/*
 * On each enable, kills running tweens and bounces scale from 0.7 up to 1 over 0.25 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class UI_JustTween : MonoBehaviour {

    void OnEnable()
    {
        gameObject.transform.DOKill();
        gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f).SetEase(Ease.OutBounce);
    }
}
