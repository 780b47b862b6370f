/*
 * Shows a localized text on the UI Text beside it. dynamicText is "KEY" or "KEY,extra", read the
 * way NativeShare reads its share message: the extra part is put, padded with spaces, at the index
 * the KEY_POS text names, or at the end. Setting dynamicText renders it at once, and
 * LanguageDirector calls UpdateText again after a language change. Texts are upper case like the
 * ones LanguageDirector sets. Without a key the Text keeps what it has.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class UX_Text : MonocleBehaviour
{
    [SerializeField]
    private string textKey;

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

        Render(Localize(textKey));
    }

    protected virtual void Render(string text)
    {
        Text uiText = GetComponent<Text>();

        if (uiText != null)
        {
            uiText.text = text;
        }
    }

    /// <summary>
    /// "SCORE,42" with SCORE "Score:" and SCORE_POS 6 gives "SCORE: 42 ". Only the first extra part
    /// is used.
    /// </summary>
    public static string Localize(string key)
    {
        LanguageManager l = LanguageManager.Instance;
        string[] parts = key.Split(',');
        string response = l.GetTextValue(parts[0]);

        if (parts.Length > 1 && parts[1] != string.Empty)
        {
            int pos;

            if (!int.TryParse(l.GetTextValue(parts[0] + "_POS"), out pos) || pos > response.Length || pos < 0)
            {
                pos = response.Length;
            }

            response = response.Insert(pos, " " + parts[1] + " ");
        }

        return response.ToUpper();
    }
}
