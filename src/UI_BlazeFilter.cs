using UnityEngine;

using DG.Tweening;

public class UI_BlazeFilter : MonoBehaviour {

    UnityEngine.UI.Image oldImage;
    Sequence transition;


    void Start() {

        oldImage = GetComponent<UnityEngine.UI.Image>();
        gameObject.SetActive(false);
    }

    public void OnBlazeAnimation(bool t) {

        Color tran = new Color(oldImage.color.r, oldImage.color.g, oldImage.color.b, 0);
        Color colored = new Color(oldImage.color.r, oldImage.color.g, oldImage.color.b, 0.6f);

        if (transition != null)
            transition.Kill();

        if(t) {
            oldImage.DOColor(colored,0.2f);
            gameObject.SetActive(true);
        }
        else {

            transition = DOTween.Sequence().SetLoops(3);
            transition.Append(oldImage.DOColor(colored, 0.1f));
            transition.Append(oldImage.DOColor(tran, 0.1f));
            transition.OnComplete( () => {
                gameObject.SetActive(false);
            });
        }
    }
}
