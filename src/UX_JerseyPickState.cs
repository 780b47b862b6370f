/*
 * Shows exactly one of three state objects for a jersey. SetState first hides all three and then
 * enables the one matching the given state; any other value leaves all three hidden.
 */
using UnityEngine;

public class UX_JerseyPickState : MonocleBehaviour
{
	public GameObject buyWithCoinsState;
	public GameObject buyWithMoneyState;
	public GameObject pickState;

    public void Init()
    {
        Initialize();
    }

    public void SetState ( JERSEYSTATE state )
	{
		HideEverything ();

		switch (state)
		{
		case JERSEYSTATE.PICK:
			pickState.SetActive(true);
			break;
		case JERSEYSTATE.BUYWITHCOINS:
			buyWithCoinsState.SetActive(true);
			break;
		case JERSEYSTATE.BUYWITHMONEY:
			buyWithMoneyState.SetActive(true);
			break;
		}
	}

	void HideEverything ()
	{
		buyWithCoinsState.SetActive(false);
		buyWithMoneyState.SetActive(false);
		pickState.SetActive(false);
	}

}
