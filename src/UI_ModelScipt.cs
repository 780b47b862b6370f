/*
 * Represents one selectable model in the jersey scroll list. Awake finds the named body part
 * children and caches their renderers. SetData then stores the model's data, index and skin tone
 * and paints every part with its default textures. The body and both hands are grouped as the
 * upper part so they take the jersey textures together.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ModelScipt : MonoBehaviour {

    public int id;
    public PlayerTextureData data;
    public string skinType;

    public int buttonSelectedJersey;
    public int buttonSelectedShorts;

    public Transform player_body;
    public Transform player_head;
    public Transform player_handL;
    public Transform player_handR;
    public Transform player_legs;

    public Renderer head;
    public List<Renderer> upperPart;
    public Renderer lowerPart;

    /// <summary>
    /// When this component is added at runtime to an active object, Awake runs during AddComponent,
    /// so the renderers are ready before the jersey panel calls SetData.
    /// </summary>
    void Awake()
    {
        player_body = transform.FindChild("player_body");
        player_head = transform.FindChild("player_head");
        player_handL = transform.FindChild("player_handL");
        player_handR = transform.FindChild("player_handR");
        player_legs = transform.FindChild("player_legs");

        head = player_head.GetComponent<Renderer>();
        upperPart = new List<Renderer>();
        upperPart.Add(player_body.GetComponent<Renderer>());
        upperPart.Add(player_handL.GetComponent<Renderer>());
        upperPart.Add(player_handR.GetComponent<Renderer>());
        lowerPart = player_legs.GetComponent<Renderer>();
    }

    public void SetData(PlayerTextureData d, int i, string sT)
    {
        data = d;
        id = i;
        skinType = sT;

        // Every part starts with its Type1 ramp for the given tone, so a ramp name X with tone
        // dark loads X_dark.
        Texture2D tempHead = Resources.Load(d.headRamps["Type1"] + "_" + sT) as Texture2D;
        Texture2D tempHeadS = Resources.Load(d.headTexture) as Texture2D;
        head.material.SetTexture("_MainTex", tempHeadS);
        head.material.SetTexture("_ColorRamp", tempHead);

        Texture2D tempJersey = Resources.Load(d.jerseyRamps["Type1"] + "_" + sT) as Texture2D;
        Texture2D tempJerseyS = Resources.Load(d.jerseyTexture) as Texture2D;
        for(int j = 0; j < upperPart.Count; j++)
        {
            upperPart[j].material.SetTexture("_MainTex", tempJerseyS);
            upperPart[j].material.SetTexture("_ColorRamp", tempJersey);
        }

        // Setup lower Part
        Texture2D tempShort = Resources.Load(d.shortRamps["Type1"] + "_" + sT) as Texture2D;
        Texture2D tempShortS = Resources.Load(d.shortsTexture) as Texture2D;
        lowerPart.material.SetTexture("_MainTex", tempShortS);
        lowerPart.material.SetTexture("_ColorRamp", tempShort);
    }




}
