/*
 * Each frame after Init, turns an Escape key press, which is how Android's back button arrives,
 * into the onBackButton event; with no subscribers nothing happens.
 */
using UnityEngine;

public class UX_BackButton : MonocleBehaviour {
	public event OnBackButton onBackButton;

	private MainDirector mainDirector;

	public void Init(MainDirector m)
	{
		mainDirector = m;
		Initialize ();
	}

	// Update is called once per frame
	void Update () {
		if (!initialized) { return; }

		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if(onBackButton != null)
			{
				onBackButton();
			}
		}
	}
}
