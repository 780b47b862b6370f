/*
 * Localizes UI text through SmartLocalization's LanguageManager, using the text each listed Text
 * and TextMesh shows in the scene as its lookup key. Init picks the language, records those keys
 * once, applies the language and stores the choice in GameStorage, and later ChangeLanguage calls
 * reapply it to every listed element. Static texts are looked up and upper-cased here, while
 * UX_Text and UX_TextMesh elements refresh themselves through UpdateText.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SmartLocalization;

public class LanguageDirector  : MonocleBehaviour
{
    public List<Text> uiTextList;
    public List<TextMesh> uiTextMeshList;
    public List<UX_Text> uiDynamicText;
    public List<UX_TextMesh> uiDynamicTextMesh;

    private SmartLocalization.LanguageManager languageManager;
    private GameStorage gameStorage;

    /// <summary>
    /// Only the value "default", set in the Inspector, makes Init consult the saved and system
    /// languages; any other value is used as it is if supported.
    /// </summary>
    public string currentLanguage = "en";
    public Dictionary<Text, string> textList = new Dictionary<Text, string>();
    public Dictionary<TextMesh, string> textMeshList = new Dictionary<TextMesh, string>();

    public void Init(MainDirector m)
    {
        Debug.Log("SYS LANGUAGE " + LanguageManager.Instance.GetSupportedSystemLanguageCode());
        languageManager = LanguageManager.Instance;
        gameStorage = m.gameStorage;

        string savedLanguage = gameStorage.currentLanguage;
        if (currentLanguage == "default")
        {
            if (savedLanguage == "default")
            {
                currentLanguage = languageManager.GetSupportedSystemLanguageCode();
            }
            else
            {
                currentLanguage = savedLanguage;
            }
        }

        // Unsupported codes, including a system language with no translation, fall back to
        // English.
        if (!languageManager.IsLanguageSupported(currentLanguage))
        {
            currentLanguage = "en";
        }
        // Must run before any SetLanguage call; it captures the authored texts as lookup keys
        // before translation overwrites them.
        InitializeDictionaries();
        ChangeLanguage(currentLanguage);
        Initialize();
        SetLanguage();
    }

    public void ChangeLanguage(string s)
    {
        languageManager.ChangeLanguage(s);
        // Saves the choice so that a later Init starting from "default" restores it.
        gameStorage.currentLanguage = s;
        SetLanguage();
        currentLanguage = s;
    }

    public string GetString(string s)
    {
        return languageManager.GetTextValue(s).ToUpper();
    }

    public void SetLanguage()
    {
        for (int i = 0; i < uiTextList.Count; i++)
        {
            // Every Text in uiTextList needs an entry in textList, which InitializeDictionaries
            // adds.
            uiTextList[i].text = languageManager.GetTextValue(textList[uiTextList[i]]).ToUpper();
        }

        for (int i = 0; i < uiTextMeshList.Count; i++)
        {
            uiTextMeshList[i].text = languageManager.GetTextValue(textMeshList[uiTextMeshList[i]]).ToUpper();
        }


        for (int i = 0; i < uiDynamicText.Count; i++)
        {
            uiDynamicText[i].UpdateText();
        }

        for (int i = 0; i < uiDynamicTextMesh.Count; i++)
        {
            uiDynamicTextMesh[i].UpdateText();
        }
    }

    private void InitializeDictionaries()
    {
        for (int i = 0; i < uiTextList.Count; i++)
        {
            if (!textList.ContainsKey(uiTextList[i]))
                textList.Add(uiTextList[i], uiTextList[i].text);
        }

        for (int i = 0; i < uiTextMeshList.Count; i++)
        {
            textMeshList.Add(uiTextMeshList[i], uiTextMeshList[i].text);
        }
    }
}
