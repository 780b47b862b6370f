/*
 * When enabled, places the text 120 px above the ball's screen position and tweens it toward the
 * upper right while fading it in. On completion it blinks the blaze bar's outline, deactivates
 * itself and resets its position and alpha. ToggleActiveBlazeText only enables the object, which
 * starts this via OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIBlazeText : MonoBehaviour
{
    Sequence seq;
    Vector3 ballScreenPos;
    public RectTransform rectTransform;
    public Transform ballTransform;
    public Camera cam;
    public UIBlazeBar blazeBar;
    
    public void ToggleActiveBlazeText()
    {
        gameObject.SetActive(true);
    }

    void OnEnable()
    {
        // This is set true only while the sequence is built, so these tweens ignore
        // Time.timeScale; it is then set back to false.
        DOTween.defaultTimeScaleIndependent = true;
        //RESET THE SEQUENCE IF IT EXISTS
        if (seq != null) { seq.Kill(); }

        ballScreenPos = cam.WorldToScreenPoint(ballTransform.position);
        rectTransform.transform.position = new Vector3(ballScreenPos.x, ballScreenPos.y + 120f, 0 ); 
        
        //CREATE SEQUENCE
        seq = DOTween.Sequence();
        seq.Join(transform.DOMove(new Vector3(Screen.width*.65f, Screen.height*.91f, 0), 0.2f));
        seq.Join(transform.GetComponent<Text>().DOFade(1, 0.3f));
        seq.OnComplete(OnFlyInComplete);
        DOTween.defaultTimeScaleIndependent = false;
    }

    void OnFlyInComplete()
    {
        seq.Kill();
        blazeBar.blinkEndBar();
        gameObject.SetActive(false);
        transform.position = new Vector3(Screen.width * .5f, Screen.height* .9f, 0);
        // Fading back to alpha 0 means the next appearance fades in from invisible.
        transform.GetComponent<Text>().DOFade(0, 0.2f);
    }
}
