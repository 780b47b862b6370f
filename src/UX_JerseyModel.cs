/*
 * Dresses one player model. Awake caches the renderers of five named child transforms, grouping
 * body and both hands as the upper part and the legs as the lower part. SetData stores the texture
 * data and skin string, and puts the head texture and a "Type1" head ramp on the head. SetJersey
 * and SetShorts then load a texture and colour ramp from the stored data onto their part. SetData
 * must run before either setter, since both read data and skinType.
 */
using UnityEngine;
using System.Collections.Generic;

public class UX_JerseyModel : MonocleBehaviour 
{
	[HideInInspector] public int id;
	private PlayerTextureData data;
	private string skinType;

	private int buttonSelectedJersey;
	private int buttonSelectedShorts;

	//BONES
	private Transform player_body;
	private Transform player_head;
	private Transform player_handL;
	private Transform player_handR;
	private Transform player_legs;

	private Renderer head;
	private List<Renderer> upperPart;
	private Renderer lowerPart;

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

		// The ramp resource path is the dictionary value followed by an underscore and the skin
		// string, so the same key loads a different ramp for each skin.
		Texture2D headRamp = Resources.Load(d.headRamps["Type1"] + "_" + sT) as Texture2D;
		Texture2D headTexture = Resources.Load(d.headTexture) as Texture2D;

		head.material.SetTexture("_MainTex", headTexture);
		head.material.SetTexture("_ColorRamp", headRamp);

        // Every model starts on variant 1 of jersey and shorts; callers wanting another variant
        // call the setters afterwards, as the model list does.
        SetJersey(1);
        SetShorts(1);
	}

	public void Init(PlayerTextureData t, int i, string skinColor)
	{
		SetData(t, i, skinColor);
		Initialize();
	}

	//JERSEY
	public void SetJersey(string t)
	{
		Texture2D jerseyRamp = Resources.Load(data.jerseyRamps[t] + "_" + skinType) as Texture2D;
		Texture2D jerseyTexture = Resources.Load(data.jerseyTexture) as Texture2D;

		// The same texture and ramp go to the body and both hands so the whole upper part matches.
		for(int i = 0; i < upperPart.Count; i++)
		{
			upperPart[i].material.SetTexture("_MainTex", jerseyTexture);
            upperPart[i].material.SetTexture("_ColorRamp", jerseyRamp);
		}
	} 

    public void SetJersey(int t)
    {
        // The integer form builds the key "Type" + t, so 2 becomes "Type2"; that key must exist in
        // jerseyRamps.
        SetJersey("Type" + t);
    }

	//SHORTS
	public void SetShorts(string t)
	{
		Texture2D shortsRamp = Resources.Load(data.shortRamps[t] + "_" + skinType) as Texture2D;
		Texture2D shortsTexture = Resources.Load(data.shortsTexture) as Texture2D;

		lowerPart.material.SetTexture("_MainTex", shortsTexture);
        lowerPart.material.SetTexture("_ColorRamp", shortsRamp);

	}

    public void SetShorts(int t)
    {
        // Same mapping as the jersey overload, looked up in shortRamps.
        SetShorts("Type" + t);
    }
}
