/*
 * Plays sound effects and background music through three sources: the first for one-shot effects,
 * the second for music, and the third for kicks. The music source is the one that gets faded,
 * paused and pitched. Every call does nothing before Init or when the main director has sound
 * turned off.
 */
using UnityEngine;
using DG.Tweening;

public class AudioDirector : MonocleBehaviour
{

    MainDirector mainDirector;

    public AudioSource audioSource_1;
    public AudioSource audioSource_2;
    public AudioSource audioSource_3;

    public AudioClip clickAudio;
    public AudioClip inGameAudio;
    public AudioClip inMenuAudio;

    public AudioDirector(){}

    public void Init (MainDirector md) {
      mainDirector = md;
      Initialize();
    }


    public void PlayAudio(AudioClip audioClip) {

      if (!initialized || audioClip == null) return;

      if (!mainDirector.hasSound) return;

      audioSource_1.PlayOneShot(audioClip);
    }


    public void PlayAudioKick(AudioClip audioClip) {

      if (!initialized || audioClip == null) return;

      if (!mainDirector.hasSound) return;

      // Stopping first cuts off a kick that is still playing, so kicks never layer.
      audioSource_3.Stop();

      audioSource_3.PlayOneShot(audioClip);
    }

    public void ButtonClick() {
      PlayAudio(clickAudio);
    }

    public void InGame() {

      if (!initialized) return;

      if (!mainDirector.hasSound) return;

      // Killing running tweens without completing them stops an earlier FadeOut's OnComplete from
      // halting this music. Pitch is reset because FadeOutPitch drives it toward -1.
      audioSource_2.DOKill(false);

      audioSource_2.Stop();

      audioSource_2.mute = false;
      audioSource_2.pitch = 1f;

      audioSource_2.clip = inGameAudio;
      audioSource_2.volume = 0.4f;
      audioSource_2.Play();
    }

    public void InMenu() {

      // Menu music does not start on the splash screen. Otherwise it fades in from 0 to 0.2 over
      // one second.
      if (!initialized || mainDirector.currentUI == UI.SPLASH) return;

      if (!mainDirector.hasSound) return;

      audioSource_2.DOKill(false);

      audioSource_2.Stop();

      audioSource_2.mute = false;
      audioSource_2.pitch = 1f;

      audioSource_2.clip = inMenuAudio;
      audioSource_2.volume = 0f;
      audioSource_2.DOFade(0.2f, 1f).SetEase(Ease.Linear);
      audioSource_2.Play();
    }

    public void FadeOut() {

      if (!initialized) return;

      if (!mainDirector.hasSound) return;

      audioSource_2.DOKill(false);

      audioSource_2.DOFade(0f, 1f).SetEase(Ease.Linear).OnComplete(delegate {
        audioSource_2.Stop();
      });

      FadeOutPitch();
    }

    public void OnPause() {

      if (!initialized) return;

      if (!mainDirector.hasSound) return;

      audioSource_2.volume = 0f;

    }

    /// <summary>
    /// Restores the in-game level of 0.4; OnUnPauseMenu restores the menu level of 0.2.
    /// </summary>
    public void OnUnPause() {

      if (!initialized) return;

      if (!mainDirector.hasSound) return;

      audioSource_2.volume = 0.4f;

    }

    public void OnPauseMenu() {

      if (!initialized) return;

      if (!mainDirector.hasSound) return;

      audioSource_2.volume = 0f;

    }

    public void OnUnPauseMenu() {

      if (!initialized) return;

      if (!mainDirector.hasSound) return;

      audioSource_2.volume = 0.2f;

    }

    public void FadeOutPitch() {
      if (!initialized) return;

      if (!mainDirector.hasSound) return;

      audioSource_2.volume = 0.5f;
      // A negative pitch plays the clip backwards, so the music slows, passes zero halfway through
      // the second, then reverses.
      audioSource_2.DOPitch(-1, 1f).SetEase(Ease.Linear);
    }
}
