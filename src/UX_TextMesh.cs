/*
 * UX_Text for a TextMesh: dynamicText ("KEY" or "KEY,extra") is localized the same way and shown
 * on the TextMesh beside it, at once when set and again when LanguageDirector calls UpdateText.
 */
using UnityEngine;

public class UX_TextMesh : MonocleBehaviour
{
    [SerializeField]
    private string textKey;

    private TextMesh textMesh;

    public string dynamicText
    {
        get
        {
            return textKey;
        }
        set
        {
            textKey = value;
            UpdateText();
        }
    }

    void OnEnable()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        if (string.IsNullOrEmpty(textKey))
        {
            return;
        }

        if (textMesh == null)
        {
            textMesh = GetComponent<TextMesh>();
        }

        if (textMesh != null)
        {
            textMesh.text = UX_Text.Localize(textKey);
        }
    }
}
