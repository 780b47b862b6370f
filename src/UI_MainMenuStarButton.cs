/*
 * Sets the three main menu star player button images from the star player ids kept in game
 * storage. This happens once on Start and again after UpdateStarModel refreshes the star player
 * director's models.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MainMenuStarButton : MonoBehaviour {

    public Image Button1;
    public Image Button2;
    public Image Button3;

    private StarPlayerManager starPlayerManager;
    private StarPlayerDirector starPlayerDirector;


    private GameStorage gs;

	// Use this for initialization
	void Start () {
        MainDirector md = MainDirector.Instance;

        gs = md.gameStorage;
        starPlayerDirector = md.GetComponent<StarPlayerDirector>();
        starPlayerManager = starPlayerDirector.starPlayerManager;

        SetButtonImages();
	}

    public void UpdateStarModel()
    {
        starPlayerDirector.UpdateModels();
        SetButtonImages();

    }

    private void SetButtonImages()
    {
        int id1 = gs.starPlayer_1;
        int id2 = gs.starPlayer_2;
        int id3 = gs.starPlayer_3;

        // An id of 0 leaves that button's sprite unchanged; otherwise id 2, for example, builds
        // the key starbutton2, whose value in starButtons is the resource path loaded as a sprite.
        if(id1 != 0)
        {
            Button1.sprite = Resources.Load<Sprite>(starPlayerManager.starButtons["starbutton" + id1]);
        }
        if (id2 != 0)
        {
            Button2.sprite = Resources.Load<Sprite>(starPlayerManager.starButtons["starbutton" + id2]);
        }
        if (id3 != 0)
        {
            Button3.sprite = Resources.Load<Sprite>(starPlayerManager.starButtons["starbutton" + id3]);
        }
    }
}
