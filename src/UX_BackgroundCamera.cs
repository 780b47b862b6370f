/*
 * Moves the background camera to a local position and rotation, either at once or with a delayed
 * ease-out tween, and calls an optional callback on arrival.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(Camera))]
public class UX_BackgroundCamera : MonocleBehaviour {

	private UX_Manager manager;
	[HideInInspector]
	public Camera cam;
	private Tween camTween;

	void Awake () {
		cam = GetComponent<Camera>();
	}

	public void Init (UX_Manager m) {
		manager = m;
	}

	public void LookAtPos (Vector3 pos, Vector3 rot, float t, CameraCallback c = null, float initialDelay = 0) {
		if (camTween != null)
		{
			camTween.Kill(false);
			transform.DOKill();
		}
		// Durations under 0.1 s snap at once, ignore initialDelay and call the callback
		// synchronously.
		if (t < 0.1f)
		{
			transform.localPosition = pos;
			transform.localEulerAngles = rot;
			if (c != null)
				c();
			return;
		}
		// Only the move tween carries the callback; the rotation uses the same delay, duration and
		// ease so both finish together.
		camTween = transform.DOLocalMove(pos, t).SetDelay(initialDelay).SetEase(Ease.OutQuad).OnComplete(() => {
			if (c != null)
			{
				c();
			}
		});
		transform.DORotate(rot, t).SetDelay(initialDelay).SetEase(Ease.OutQuad);
	}
}
