/*
 * Shows the player's coin count as text. Init must run first, since it caches the text component
 * and the store director. UpdateCoins then sets a new value with a short pulse.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_MilsScript : MonoBehaviour {

    private Text milsText;
    private RectTransform rectTransform;
    private StoreDirector storeDirector;

    public void Init()
    {
        storeDirector = MainDirector.Instance.storeDirector;
        milsText = GetComponent<Text>();
        rectTransform = GetComponent<RectTransform>();
        milsText.text = storeDirector.GetCoins().ToString();
    }

    public void ToggleGameObject(bool em)
    {
        gameObject.SetActive(em);
    }

    public void TogglePosition(string position)
    {
        
    }

    public void UpdateCoins(int n)
    {
        // Set coins

        milsText.text = n.ToString();


        Sequence sequ = DOTween.Sequence();

        // Grows to 1.1 and back to 1 over 0.15 s each, then kills the sequence once it is done.
        sequ.Append(transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f));

        sequ.Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f)).OnComplete(() =>
        {
            sequ.Kill();
        });
    }
}
