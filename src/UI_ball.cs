/*
 * Drives the play ball on the start screen. Either play button starts the "kick" animation and
 * records on MainDirector whether a star player is used. FadeTo darkens the screen, and
 * ChangeScene loads the game scene at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class UI_ball : MonoBehaviour {

	private Animator anim;
	public GameObject panel;
	private Image panelImage;
	private bool isLoading;
	private bool canChange;
	private AsyncOperation loadingScene;

	private void Awake () {
		anim = GetComponent<Animator>();
		panelImage = panel.GetComponent<Image>();
		isLoading = false;
		canChange = false;
	}

	public void PlayButton_FreePlay(){
		// Presses are ignored while a load started by LoadNextScene is in progress.
		if (isLoading){
			return;
		}
		anim.SetBool("kick", true);
		Singleton<MainDirector>.Instance.activeStarPlayer = false;
	}

	public void PlayButton_WithStarPlayer(){
		if (isLoading){
			return;
		}
		anim.SetBool("kick", true);
		Singleton<MainDirector>.Instance.activeStarPlayer = true;
	}

	IEnumerator LoadNextScene()
	{
		loadingScene = SceneManager.LoadSceneAsync("DirectorTest");			
		// With activation held back, Unity stops the reported progress at 0.9, so the first loop
		// waits for that value instead of 1.
		loadingScene.allowSceneActivation = false;
		isLoading = true;

		while (loadingScene.progress < 0.9f){			
			yield return new WaitForEndOfFrame();		
		}
		// The scene then stays loaded but inactive until canChange becomes true.
		while(!canChange){
			yield return new WaitForEndOfFrame();
		}
		loadingScene.allowSceneActivation = true;
		isLoading = false;
	}

	public void FadeTo () {
		panel.SetActive(true);
		// Fades the overlay image to opaque black over 0.2 seconds.
		panelImage.DOColor(new Color(0,0,0,1), 0.2f);
	}

	public void ChangeScene () {
		SceneManager.LoadScene("DirectorTest");
	}
}
