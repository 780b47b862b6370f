/*
 * Plays the title's bounce, combine and exit clips through the MainDirector's AudioDirector. Init
 * must run first to fetch that director.
 */
using UnityEngine;

public class UX_TitleSoundEffect : MonocleBehaviour
{

    AudioDirector audioDirector;
    public AudioClip bounceClip;
    public AudioClip combineClip;
    public AudioClip exitClip;


    public void Init(UX_Manager m)
    {
        audioDirector = m.mainDirector.audioDirector;
        Initialize();
    }

    public void Bounce()
    {
        audioDirector.PlayAudio(bounceClip);
    }

    public void Slide()
    {
        audioDirector.PlayAudio(combineClip);
    }

    public void Exit()
    {
        audioDirector.PlayAudio(exitClip);
    }
}
