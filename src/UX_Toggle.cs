/*
 * Makes a Button with two sprites that flips a bool on each click and reports the new value
 * through the callback set in Init. The sprite is redrawn on Init, on enable and on every toggle.
 * Init itself does not call the callback.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
[RequireComponent(typeof(Image))]
public class UX_Toggle : MonoBehaviour
{
    Image baseImage;
    Button baseButton;

    public Sprite offState;
    public Sprite onState;
    OnChangeToggleState onToggle;
    public bool currentState;

    void Awake()
    {
        baseImage = GetComponent<Image>();
        baseButton = GetComponent<Button>();

        baseButton.onClick.AddListener(ToggleState);
    }

    public void Init(bool current, OnChangeToggleState s)
    {
        currentState = current;
        onToggle = s;
        SetImage();
    }

    void OnEnable()
    {
        SetImage();
    }

    public void ToggleState()
    {
        currentState = !currentState;
        SetImage();
        // Fires only on a click, after the sprite has changed. The null check covers clicks that
        // arrive before Init.
        if (onToggle != null) { onToggle(currentState); }
    }

    void SetImage()
    {
        if (currentState)
        {
            baseImage.sprite = onState;
        }
        else
        {
            Debug.Log(baseImage);
            Debug.Log(offState);
            baseImage.sprite = offState;
        }
    }
}
