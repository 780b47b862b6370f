/*
 * Shows one instantiated player model under modelHolder and reskins it. AddModel replaces any
 * earlier copy and finds the renderers of its named child parts. ChangeBaseTexture loads the base
 * textures and head ramp from Resources, then hands off to SetModelJersey and SetModelShorts,
 * which swap the colour ramps on the jersey parts and legs. Every ramp path gets a "_light" or
 * "_dark" suffix chosen at random when the renderers are set up. ChangeBaseTexture must run before
 * the two ramp setters, because it stores the data they read. OnScroll spins the holder to follow
 * a scroll value.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class UX_JerseySelectStudio : MonocleBehaviour
{

    public Transform modelHolder;
    private GameObject currentModel;
    public GameObject quad;

    private Renderer headRenderer;
    private Renderer bodyRenderer;
    private Renderer leftHandRenderer;
    private Renderer rightHandRenderer;
    private Renderer legsRenderer;
    private PlayerTextureData data;
    private string type;

    /// <summary>
    /// Last scroll X applied, kept so tiny changes can be skipped.
    /// </summary>
    private float oldV;

    private float variation;


    public void Init() {
        Initialize();

    }

    public void AddModel(GameObject m, bool animate) {
        if(currentModel != null) {
            GameObject.Destroy(currentModel);
            // Clearing this forces SetupRenderers to find the parts on the new copy.
            headRenderer = null;
        }

        currentModel = GameObject.Instantiate(m);
        currentModel.layer = 13;
        currentModel.transform.SetParent(modelHolder);
        currentModel.transform.localPosition = Vector3.zero;
        currentModel.GetComponent<Animator>().enabled = false;
        if (animate) {
            Debug.Log("SETTINGS SCALE 0");
            // Starting at zero scale lets EntryAnimation grow the model to 1.
            currentModel.transform.localScale = Vector3.zero;
        }

        if(headRenderer == null) {
            SetupRenderers();
        }
    }

    public void EntryAnimation() {
        // Tweens from the scale AddModel left to 1 over 0.2 s with a bouncing ease, so AddModel
        // must have run first.
        currentModel.transform.DOScale(1, 0.2f).SetEase(Ease.OutBounce);
        quad.gameObject.SetActive(true);
    }

    public void OnScroll(Vector2 v) {
        float d = Mathf.Abs(oldV - v.x);
        // Changes of 0.0001 or less are ignored to avoid resetting the rotation every frame.
        if (oldV != v.x && d > 0.0001f) { 
            // A scroll fraction from 0 to 1 maps to 14 full turns; for example, v.x 0.5 gives 2520
            // degrees about Y.
            modelHolder.transform.localEulerAngles = new Vector3(0, v.x * 360 * 14, 0);
            oldV = v.x;
        }
    }

    public void OnSetModel() {
        modelHolder.transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f, 10, 1);
    }

    public void RemoveModel() {
        if (currentModel != null) {
            GameObject.Destroy(currentModel);
        }
        // Cleared even when no model exists, so the next model always gets fresh renderers.
        headRenderer = null;
        quad.gameObject.SetActive(false);
    }

    private void SetupRenderers() {
        headRenderer = currentModel.transform.FindChild("player_head").GetComponent<Renderer>();
        bodyRenderer = currentModel.transform.FindChild("player_body").GetComponent<Renderer>();
        leftHandRenderer = currentModel.transform.FindChild("player_handL").GetComponent<Renderer>();
        rightHandRenderer = currentModel.transform.FindChild("player_handR").GetComponent<Renderer>();
        legsRenderer = currentModel.transform.FindChild("player_legs").GetComponent<Renderer>();

        // Random.Range(0, 100) yields 0 to 99, and 66 of those values pick "light", so light is
        // chosen about two times in three.
        type = UnityEngine.Random.Range(0, 100) < 66 ? "light" : "dark";
    }

    public void ChangeBaseTexture(PlayerTextureData d, string jerseyNum = "Type1", string shortNum = "Type1") {
        if(currentModel == null) {
            return;
        }

        if(headRenderer == null) {
            SetupRenderers();
        }
        // Kept for SetModelJersey and SetModelShorts, which read the ramp tables from it.
        data = d; 
        Texture2D headTexture = Resources.Load(d.headTexture) as Texture2D;
        // The head always uses the "Type1" ramp, whatever jersey is chosen.
        Texture2D headRamp = Resources.Load(d.headRamps["Type1"] + "_" + type) as Texture2D;

        headRenderer.material.SetTexture("_MainTex", headTexture);
        headRenderer.material.SetTexture("_ColorRamp", headRamp);


        Texture2D jerseyTexture = Resources.Load(d.jerseyTexture) as Texture2D;
        Texture2D shortsTexture = Resources.Load(d.shortsTexture) as Texture2D;

        bodyRenderer.material.SetTexture("_MainTex", jerseyTexture);
        leftHandRenderer.material.SetTexture("_MainTex", jerseyTexture);
        rightHandRenderer.material.SetTexture("_MainTex", jerseyTexture);
        legsRenderer.material.SetTexture("_MainTex", shortsTexture);

        SetModelJersey(jerseyNum);
        SetModelShorts(shortNum); 
    }

    public void SetModelJersey(string j) {
        if (currentModel == null) {
            return;
        }

        // The key (for example "Type2") selects a ramp base name, and the skin-tone suffix is
        // appended, for example base + "_dark".
        Texture2D jerseyRamp = Resources.Load(data.jerseyRamps[j] + "_" + type) as Texture2D;

        bodyRenderer.material.SetTexture("_ColorRamp", jerseyRamp);
        leftHandRenderer.material.SetTexture("_ColorRamp", jerseyRamp);
        rightHandRenderer.material.SetTexture("_ColorRamp", jerseyRamp);
    }

    public void SetModelShorts(string s) {
        if (currentModel == null) {
            return;
        }

        // Shorts ramps use the same key-plus-suffix scheme, applied only to the legs.
        Texture2D shortsRamp = Resources.Load(data.shortRamps[s] + "_" + type) as Texture2D;
        legsRenderer.material.SetTexture("_ColorRamp", shortsRamp);

    }
}
