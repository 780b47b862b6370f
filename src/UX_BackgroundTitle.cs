/*
 * Scales the title to full size for the ORIGINAL resolution setting and to 0.6 for any other,
 * reacting to ResolutionChange events.
 */
using UnityEngine;

[RequireComponent(typeof(ResolutionChange))]
public class UX_BackgroundTitle : MonoBehaviour {

	private ResolutionChange resChange;

	void Awake () {
		resChange = GetComponent<ResolutionChange>();
	}

	void Start () {
		// Subscribed in Start, after Awake has cached resChange.
		resChange.onResolutionChange += OnResolutionChange;
	}

	void OnResolutionChange (Resolution r) {
		if (r == Resolution.ORIGINAL){
			transform.localScale = new Vector3(1f,1f,1f);
		} else {
			transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		}
	}
}
