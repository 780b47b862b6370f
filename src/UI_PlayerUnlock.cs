/*
 * Shows a rotating preview of one player model whose textures are picked by modelNumber. Start
 * waits a second, fetches the shared texture director and caches the five part renderers, then
 * UpdateData loads the head, jersey and shorts textures from Resources and starts UpdateModel.
 * UpdateModel keeps swapping the jersey and shorts colour ramps every 0.3 seconds. OnEnable
 * separately runs an endless DOTween spin of Player.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class UI_PlayerUnlock : MonoBehaviour {

	private MainTextureDirector mainTextureDirector;
	/// <summary>
	/// Kept so OnEnable can kill the previous spin before building a new one.
	/// </summary>
	private Sequence sequence;
	public GameObject Player;

	private Renderer headRenderer;
	private Renderer bodyRenderer;
	private Renderer leftHandRenderer;
	private Renderer rightHandRenderer;
	private Renderer legsRenderer;

	public GameObject head;
	public GameObject playerBody;
	public GameObject playerHandL;
	public GameObject playerHandR;
	public GameObject legs;

	public Texture2D headTexture;
	private Texture2D jerseyTexture;
	private Texture2D shortTexture;

	private string type;
	public int modelNumber;
	/// <summary>
	/// Ramp counters; each is incremented before use, so the first keys read are "Type1".
	/// </summary>
	private int jerseyCount = 0;
	private int shortCount = 0;

	IEnumerator Start () {
		// The director and renderers are looked up only after this delay, so UpdateData and
		// UpdateModel must not run before it ends.
		yield return new WaitForSeconds (1f);
		mainTextureDirector = Singleton<MainDirector>.Instance.mainTextureDirector;
		
		headRenderer = head.GetComponent<Renderer>();
		bodyRenderer = playerBody.GetComponent<Renderer>();
		leftHandRenderer = playerHandL.GetComponent<Renderer>();
		rightHandRenderer = playerHandR.GetComponent<Renderer>();
		legsRenderer = legs.GetComponent<Renderer>();

		UpdateData ();

	}

	void UpdateData () {
		headTexture = Resources.Load(mainTextureDirector.playerTextureData[modelNumber].headTexture) as Texture2D;
		jerseyTexture = Resources.Load(mainTextureDirector.playerTextureData[modelNumber].jerseyTexture) as Texture2D;
		shortTexture = Resources.Load(mainTextureDirector.playerTextureData[modelNumber].shortsTexture) as Texture2D;
		// Suffix added to every ramp resource path loaded below.
		type = Random.Range(0, 100) > 50 ? ("_light"):("_light");

		// Both hands take the jersey texture here and the jersey ramp later, so the three
		// upper-body parts always match.
		headRenderer.material.SetTexture("_MainTex",headTexture);
		bodyRenderer.material.SetTexture("_MainTex",jerseyTexture);	
		leftHandRenderer.material.SetTexture("_MainTex",jerseyTexture);
		rightHandRenderer.material.SetTexture("_MainTex",jerseyTexture);
		legsRenderer.material.SetTexture("_MainTex",shortTexture);


		// The head ramp is set once, from key "Type1"; only the jersey and shorts ramps cycle.
		Texture2D defaultHeadRamp = Resources.Load(mainTextureDirector.playerTextureData[modelNumber].headRamps["Type1"] + type) as Texture2D;
		headRenderer.material.SetTexture("_ColorRamp",defaultHeadRamp);
		StartCoroutine(UpdateModel());
	}

	IEnumerator UpdateModel(){

		// Runs for the object's lifetime. With three jersey ramps the ticks load Type1, Type2 and
		// Type3, then the counter resets to 0 and the next tick loads Type1 again. Shorts cycle on
		// their own count, so the two drift apart when the counts differ.
		while (true) {
			yield return new WaitForSeconds (0.3f);
			jerseyCount++;
			shortCount++;			
			Texture2D jersyRamp = Resources.Load(mainTextureDirector.playerTextureData[modelNumber].jerseyRamps["Type"+jerseyCount] + type) as Texture2D;
			bodyRenderer.material.SetTexture("_ColorRamp",jersyRamp);	
			leftHandRenderer.material.SetTexture("_ColorRamp",jersyRamp);
			rightHandRenderer.material.SetTexture("_ColorRamp",jersyRamp);

			Texture2D shortsRamp = Resources.Load(mainTextureDirector.playerTextureData[modelNumber].shortRamps["Type"+shortCount] + type) as Texture2D;
			legsRenderer.material.SetTexture("_ColorRamp",shortsRamp);

			if(shortCount >=mainTextureDirector.playerTextureData[modelNumber].shortRamps.Count){
				shortCount=0;
			}
			if(jerseyCount >=mainTextureDirector.playerTextureData[modelNumber].jerseyRamps.Count){
				jerseyCount = 0;
			}
		}
	}

	void OnEnable () {
		// Killing first keeps a second looping sequence from stacking on the same transform each
		// time the object is re-enabled.
		if (sequence != null) {
			sequence.Kill ();
		}
		sequence = DOTween.Sequence ();
		// Two linear half-second legs turn the model from 0 to 180 to 359 degrees, and
		// SetLoops(-1) repeats them forever.
		sequence.Append (Player.transform.DOLocalRotate (new Vector3(0,180,0),0.5f).SetEase(Ease.Linear));
		sequence.Append (Player.transform.DOLocalRotate (new Vector3(0,359,0),0.5f).SetEase(Ease.Linear));
		sequence.SetLoops(-1);
	
	}

}
