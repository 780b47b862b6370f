/*
 * Controls the menu background player model. Awake keeps its animator and menu music off until
 * StartAnimation runs. Init must run before FadeOut or ToggleAudioVolume: it takes the texture
 * data and storage from the UX_Manager, dresses the model in the stored jersey and shorts, and
 * sets whether the music is muted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UX_BackgroundPlayer : MonocleBehaviour {

	public UX_JerseyModel mainModel;
	private Animator playerAnimator;
	private UX_NeoJerseySelect jerseySelect;
	private GameStorage storage;
	private AudioSource menuAudioSource;
	private UX_Manager manager;

	void Awake () {
		playerAnimator = GetComponent<Animator>();
		menuAudioSource = GetComponent<AudioSource>();
		playerAnimator.enabled = false;
		menuAudioSource.enabled = false;
	}

	public void StartAnimation () {
		playerAnimator.enabled = true;
		menuAudioSource.enabled = true;
		menuAudioSource.Play();
	}

	public void Init (UX_Manager man) {
		jerseySelect = man.jerseySelect;
		storage = man.mainDirector.gameStorage;
		// Random.Range(0,100) gives 0 to 99, so only 51 to 99 pick "light", 49 chances in 100.
		mainModel.Init(jerseySelect.textureData[storage.modelNumber], 0, Random.Range(0,100) > 50 ? "light":"dark");
		SetJerseyAndShorts();
		Initialize();
		// Outside the main menu the music starts muted.
		if (man.mainDirector.currentUI != UI.MAINMENU){
			ToggleAudioVolume(true);
		}
		if (!man.mainDirector.hasSound){
			// Mutes directly rather than through ToggleAudioVolume, which returns early when
			// storage.hasSound is false.
			menuAudioSource.mute = true;
		}
		manager = man;
	}

	public void ToggleAudioVolume(bool mute){
		// Does nothing before Initialize has run or while stored sound is off.
		if (!initialized || !storage.hasSound){
			return;
		}
		menuAudioSource.mute = mute;
	}

	public void SetJerseyAndShorts (){
		// Light or dark is rolled again here, independently of the roll passed to Init.
		mainModel.SetData(jerseySelect.textureData[storage.modelNumber], 0, Random.Range(0,100) > 50 ? "light":"dark");
		mainModel.SetJersey(storage.jeryseyType);
		mainModel.SetShorts(storage.shortType);
	}

	public void FadeOut () {
		manager.FadeOut();
	}

	public void Kick () {
		GetComponent<Animator>().SetBool("kick", true);
	}

	public void StartGame () {
		SceneManager.LoadScene("DirectorTest");
	}

}
