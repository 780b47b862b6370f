/*
 * Plays the title intro. PlayTitle shows the object, waits 3 s, then starts a 2 s slide of the
 * title to x = 10. After 0.3 s it hides itself and shows the main menu, while the slide is still
 * running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class UX_Title : MonocleBehaviour
{

    public GameObject title;
    UX_Manager manager;

    UX_TitleSoundEffect titleSoundEffect;

    public void Init(UX_Manager m)
    {
        manager = m;
        titleSoundEffect = title.GetComponent<UX_TitleSoundEffect>();
        titleSoundEffect.Init(manager);
        Initialize();
    }

    public void PlayTitle()
    {
        gameObject.SetActive(true);
        StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        yield return new WaitForSeconds(3f);
        title.transform.DOMoveX(10, 2);
        yield return new WaitForSeconds(0.3f);
        gameObject.SetActive(false);
        manager.mainMenu.Show(true,false,0.3f);
    }

}
