using UnityEngine;

public class UX_DropDown : MonocleBehaviour {


	private AudioDirector audioDirector;
    private AchievementsDirector achievementsDirector;

	public GameObject DropDown;
	public GameObject DropUP;

	public void Init(MainDirector md)
	{
		audioDirector = md.audioDirector;
        achievementsDirector = md.achievementsDirector;

        DropUpButton();

        Initialize();
	}

	//first the drop down is on, the other menu is off, clicked is the second menu
	public void DropDownButton() 
	{
		DropDown.SetActive(false);
		DropUP.SetActive (true);

	}

	//clicked is the second menu and the other is off
	public void DropUpButton()
	{
		DropUP.SetActive (false);
		DropDown.SetActive(true);

	}

	public void ButtonClick()
	{
		audioDirector.ButtonClick();
	}

	public void RateButton()
	{
        ButtonClick();
		Application.OpenURL("market://details?id=com.example.OneMorePass");
	}

    public void ShowAchievements()
    {
        ButtonClick();
        achievementsDirector.ShowAchievements();
    }


	public void TurnOffDropDown()
	{
		DropUpButton();
	}
}
