/*
 * Fades a full-screen filter image in when called with true and blinks it out when called with
 * false, tweening only the alpha and keeping the image's RGB.
 */
using UnityEngine;

using DG.Tweening;

public class UI_BlazeFilter : MonoBehaviour {

    UnityEngine.UI.Image filterImage;
    Sequence transition;


    void Start() {

        filterImage = GetComponent<UnityEngine.UI.Image>();
        // The object hides itself after caching the image, so it stays invisible until
        // OnBlazeAnimation(true) shows it.
        gameObject.SetActive(false);
    }

    public void OnBlazeAnimation(bool t) {

        Color tran = new Color(filterImage.color.r, filterImage.color.g, filterImage.color.b, 0);
        Color colored = new Color(filterImage.color.r, filterImage.color.g, filterImage.color.b, 0.6f);

        // Killing the previous blink sequence stops its OnComplete from hiding the object right
        // after a new fade-in.
        if (transition != null)
            transition.Kill();

        if(t) {
            filterImage.DOColor(colored,0.2f);
            gameObject.SetActive(true);
        }
        else {

            // Three loops of 0.1 s up to alpha 0.6 and 0.1 s back to 0 give a 0.6 s blink, after
            // which the object is deactivated.
            transition = DOTween.Sequence().SetLoops(3);
            transition.Append(filterImage.DOColor(colored, 0.1f));
            transition.Append(filterImage.DOColor(tran, 0.1f));
            transition.OnComplete( () => {
                gameObject.SetActive(false);
            });
        }
    }
}
