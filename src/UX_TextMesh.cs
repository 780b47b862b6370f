/*
 * UX_Text for a TextMesh: dynamicText ("KEY" or "KEY,extra") is localized the same way and shown
 * on the TextMesh beside it, at once when set and again when LanguageDirector calls UpdateText.
 */
using UnityEngine;

public class UX_TextMesh : UX_Text
{
    protected override void Render(string text)
    {
        TextMesh textMesh = GetComponent<TextMesh>();

        if (textMesh != null)
        {
            textMesh.text = text;
        }
    }
}
