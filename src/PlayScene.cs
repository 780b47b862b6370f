/*
 * Serves as the scene entry point. Start sets up the MainDirector singleton before the optional
 * menu player and UI manager, and StartGame loads "DirectorTest". Escape sends the Android
 * activity to the background with moveTaskToBack instead of closing it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayScene : MonoBehaviour {
	public UI_MenuPlayer menuPlayer;
	public UI_Manager uiManager;

	public void Start()
	{
		Singleton<MainDirector>.Instance.Init ();
		if (menuPlayer != null) {
			menuPlayer.Init ();
		}
		if (uiManager != null) {
			uiManager.Init ();
		}
	}

	public void StartGame()
	{
		SceneManager.LoadScene ("DirectorTest");
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			
			playerActivity.Call<bool>("moveTaskToBack", true);
			playerActivity.Dispose();
			playerClass.Dispose();
		}
	}
}
