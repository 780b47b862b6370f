/*
 * Manages three star player slots whose ids are saved in gameStorage.starPlayer_1 to _3, with 0
 * meaning empty. Start restores each filled slot's sprite through starPlayerManager and disables
 * the slot buttons. UpdateCurrentButtonImage stores the player picked in the popup.
 * SelectedStarPlayer then writes it into the pressed slot, after updateButtons moves or swaps
 * whoever was displaced. The panel slides vertically between local Y -370, -265 and -236 with
 * DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_StarPlayerLoader : MonoBehaviour {

	public Transform _upText;
	public Transform _downText;

	public Transform _firstPosition;
	public Transform _secondPosition;
	public Transform _thirdPosition;

	public Image Button1;
	public Image Button2;
	public Image Button3;
	/// <summary>
	/// Ids of the players in each slot, copied to gameStorage on every change; 0 marks an empty
	/// slot.
	/// </summary>
	private int Button1Tag;
	private int Button2Tag;
	private int Button3Tag;


	private Sprite _slectedPlayerImage;
	private Sprite _currentButtonImage;
	/// <summary>
	/// Id and sprite of the player last picked in the popup; only UpdateCurrentButtonImage sets
	/// them.
	/// </summary>
	private int _currentTag;
	private GameStorage gameStorage;

	private StarPlayerManager starPlayerManager;

	// Use this for initialization
	void Start () {
		MainDirector mainDirector = Singleton<MainDirector>.Instance;
		gameStorage = mainDirector.gameStorage;
		starPlayerManager = mainDirector.GetComponent<StarPlayerDirector>().starPlayerManager;

		Button1Tag = gameStorage.starPlayer_1;
		Button2Tag = gameStorage.starPlayer_2;
		Button3Tag = gameStorage.starPlayer_3;

		// A slot with id 0 keeps the sprite already on its Image; any other id maps to a resource
		// path through the "starbutton"+id key.
		if (Button1Tag != 0) {
			Button1.sprite = Resources.Load<Sprite>(starPlayerManager.starButtons["starbutton" + Button1Tag]);
		}
		if (Button2Tag != 0) {
			Button2.sprite = Resources.Load<Sprite>(starPlayerManager.starButtons["starbutton" + Button2Tag]);
		}
		if (Button3Tag != 0) {
			Button3.sprite = Resources.Load<Sprite>(starPlayerManager.starButtons["starbutton" + Button3Tag]);
		}

		// Slots start unclickable until Button_ToggleGameObject_StarPlayer enables them.
		ToggleButton(false);
	}

	void OnEnable () {
		// A zero-length move snaps the panel to -370, so every enable slides in from the same
		// place.
		transform.DOLocalMoveY(-370,0f).OnComplete(()=>{
			Slider_InOut(-236f, 0.2f);
		});
	}

	void OnDisable () {
		transform.DOLocalMoveY(-370,0f);
	}

	/// <summary>
	/// Enters slot-choice mode: slot buttons on, only the upper text shown, and the panel drops to
	/// -370 and then rises to -265.
	/// </summary>
	public void Button_ToggleGameObject_StarPlayer(){
		ToggleButton(true);
		ToggleObject(true,false);
		transform.DOLocalMoveY(-370,0.2f).OnComplete(()=>{
			Slider_InOut(-265f, 0.2f);
		});
	}

	/// <summary>
	/// Returns to the selection view: slot buttons off, both texts shown, and the panel settles at
	/// -236.
	/// </summary>
	public void Button_ToggleGameObject_SelectPanel(){
		ToggleButton(false);
		ToggleObject(true,true);
		transform.DOLocalMoveY(-370,0.2f).OnComplete(()=>{
			Slider_InOut(-236f, 0.2f);
		});
	}

	private void ToggleObject (bool em1, bool em2) {
		_upText.GetComponent<Text>().enabled = em1;
		_downText.GetComponent<Text>().enabled = em2;
	}

	private void Slider_InOut (float position, float time) {
		transform.DOLocalMoveY(position, time);
	}

	private void ToggleButton(bool em){
		_firstPosition.GetComponent<Button>().enabled = em;
		_secondPosition.GetComponent<Button>().enabled = em;
		_thirdPosition.GetComponent<Button>().enabled = em;
	}

	public void UpdateCurrentButtonImage(string buttonString, int tag){
		_currentButtonImage = Resources.Load<Sprite>(buttonString);
		_currentTag = tag;
	}

	/// <summary>
	/// Settles the player already in the target slot before SelectedStarPlayer writes _currentTag
	/// into it. If the picked player already sits in another slot, the two swap: with tags 4, 7, 0
	/// and player 7 placed on slot 1, slot 2 receives 4. Otherwise the occupant moves to the first
	/// other empty slot, checked in order 1, 2, 3: with tags 4, 0, 0 and new player 9 on slot 1,
	/// slot 2 receives 4. With no empty slot the occupant is overwritten.
	/// </summary>
	private void updateButtons(Image button, int buttonNumber){

		// The picked player is already in one of the three slots.
		if (_currentTag == Button1Tag || _currentTag == Button2Tag || _currentTag == Button3Tag) {
			if(buttonNumber == 1){
				if(_currentTag == Button1Tag)
				{
				Button1.sprite = _currentButtonImage;
				}else if(_currentTag == Button2Tag)
				{
					Button2Tag = Button1Tag;
					gameStorage.starPlayer_2 = Button1Tag;
					Button2.sprite = Button1.sprite;
					Button1.sprite = _currentButtonImage;
				}else if(_currentTag == Button3Tag)
				{
					Button3Tag = Button1Tag;
					gameStorage.starPlayer_3 = Button1Tag;
					Button3.sprite = Button1.sprite;
					Button1.sprite = _currentButtonImage;
				}
			} else if (buttonNumber == 2) {
				if(_currentTag == Button2Tag)
				{
					Button2.sprite = _currentButtonImage;
				}else if(_currentTag == Button1Tag)
				{
					Button1Tag = Button2Tag;
					gameStorage.starPlayer_1 = Button2Tag;
					Button1.sprite = Button2.sprite;
					Button2.sprite = _currentButtonImage;
				}else if(_currentTag == Button3Tag)
				{
					Button3Tag = Button2Tag;
					gameStorage.starPlayer_3 = Button2Tag;
					Button3.sprite = Button2.sprite;
					Button2.sprite = _currentButtonImage;
				}
			} else if (buttonNumber == 3) {
				if(_currentTag == Button3Tag)
				{
					Button3.sprite = _currentButtonImage;
				}else if(_currentTag == Button1Tag)
				{
					Button1Tag = Button3Tag;
					gameStorage.starPlayer_1 = Button3Tag;
					Button1.sprite = Button3.sprite;
					Button3.sprite = _currentButtonImage;
				}else if(_currentTag == Button2Tag)
				{
					Button2Tag = Button3Tag;
					gameStorage.starPlayer_2 = Button3Tag;
					Button2.sprite = Button3.sprite;
					Button3.sprite = _currentButtonImage;
				}
			}
		} else {
			if(buttonNumber == 1){
				if(Button1Tag == 0)
				{
					button.sprite = _currentButtonImage;
				}else if(Button2Tag == 0)
				{
					Button2Tag = Button1Tag;
					gameStorage.starPlayer_2 = Button1Tag;
					Button2.sprite = Button1.sprite;
					Button1.sprite = _currentButtonImage;
				}else if(Button3Tag == 0)
				{
					Button3Tag = Button1Tag;
					gameStorage.starPlayer_3 = Button1Tag;
					Button3.sprite = Button1.sprite;
					Button1.sprite = _currentButtonImage;
				} else {
					button.sprite = _currentButtonImage;
				}
			} else if (buttonNumber == 2) {
				if(Button2Tag == 0)
				{
					button.sprite = _currentButtonImage;
				}else if(Button1Tag == 0)
				{
					Button1Tag = Button2Tag;
					gameStorage.starPlayer_1 = Button2Tag;
					Button1.sprite = Button2.sprite;
					Button2.sprite = _currentButtonImage;
				}else if(Button3Tag == 0)
				{
					Button3Tag = Button2Tag;
					gameStorage.starPlayer_3 = Button2Tag;
					Button3.sprite = Button2.sprite;
					Button2.sprite = _currentButtonImage;
				} else {
					button.sprite = _currentButtonImage;
				}
			} else if (buttonNumber == 3) {
				if(Button3Tag == 0)
				{
					button.sprite = _currentButtonImage;
				}else if(Button1Tag == 0)
				{
					Button1Tag = Button3Tag;
					gameStorage.starPlayer_1 = Button3Tag;
					Button1.sprite = Button3.sprite;
					Button3.sprite = _currentButtonImage;
				}else if(Button2Tag == 0)
				{
					Button2Tag = Button3Tag;
					gameStorage.starPlayer_2 = Button3Tag;
					Button2.sprite = Button3.sprite;
					Button3.sprite = _currentButtonImage;
				} else {
					button.sprite = _currentButtonImage;
				}
			}
		}
	}

	public void SelectedStarPlayer (int buttonNumber) {
		Debug.Log(Singleton<MainDirector>.Instance.gameStorage.starPlayer_1);
		// updateButtons must run before the tag is written, because it compares the old slot tags
		// with _currentTag. Any buttonNumber other than 1 to 3 is ignored.
		switch(buttonNumber){
			case 1:
				updateButtons(Button1, buttonNumber);
				Button1Tag = _currentTag;
				gameStorage.starPlayer_1 = _currentTag;
				break;
			case 2:
				updateButtons(Button2, buttonNumber);
				Button2Tag = _currentTag;
				gameStorage.starPlayer_2 = _currentTag;
				break;
			case 3:
				updateButtons(Button3, buttonNumber);
				Button3Tag = _currentTag;
				gameStorage.starPlayer_3 = _currentTag;
				break;
			default:
				break;

		}
	}
}
