/*
 * Lets the player step through a fixed list of language codes with left and right buttons, with no
 * wrap-around, and hands each choice to the LanguageDirector. Init must run first, because it
 * caches the directors, finds where the current language sits in the list and then calls the
 * inherited Initialize.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UX_LanguageSelect : MonocleBehaviour {

    public List<string> languageList;    
    public Text currentLanguageText;

    string currentLanguage;
    int currentIndex;

    GameStorage gameStorage;
    LanguageDirector languageDirector;

    public void Init(UX_Manager m)
    {
        gameStorage = m.mainDirector.gameStorage;
        languageDirector = m.languageDirector;

        GetLanguage();

        Initialize();
    }

    public void GetLanguage()
    {        
        currentLanguage = languageDirector.currentLanguage;

        // The index stays -1 when the director's language is not in the list. In that case the
        // label is left unchanged, ChangeLeft does nothing and ChangeRight moves to index 0.
        currentIndex = -1;
        for (int i = 0; i < languageList.Count; i++)
        {
            if (languageList[i] == currentLanguage)
            {
                currentIndex = i;
                currentLanguageText.text = languageDirector.GetString("SETTINGS_LANGUAGE");
                break;
            }            
        }        
    }

    public void SetLanguage(int i)
    {
        currentIndex = i;
        currentLanguage = languageList[i];
        languageDirector.ChangeLanguage(currentLanguage);      

        currentLanguageText.text = languageDirector.GetString("SETTINGS_LANGUAGE");
    }

    public void ChangeLeft()
    {
        if (currentIndex > 0 && initialized)
        {
            currentIndex--;
            SetLanguage(currentIndex);
        }  
    }

    public void ChangeRight()
    {
        // With 3 entries, index 2 stops here because 2 < 2 is false.
        if (currentIndex < languageList.Count - 1 && initialized)
        {
            currentIndex++;
            SetLanguage(currentIndex);
        }            
    }
}
