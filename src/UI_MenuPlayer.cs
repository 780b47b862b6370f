/*
 * Dresses the menu player model with the head, jersey and shorts chosen in the main texture
 * director. Init loads each part's texture and both its light and dark colour ramps by resource
 * name. UpdatePlayer then picks one skin tone at random and assigns the textures and ramps to
 * every body renderer.
 */
using UnityEngine;
using Newtonsoft.Json;
using HedgehogTeam.EasyTouch;

public class UI_MenuPlayer : MonocleBehaviour {

    public GameObject head;
    public GameObject playerBody;
    public GameObject playerHandL;
    public GameObject playerHandR;
    public GameObject legs;

    MainTextureDirector mainTextureDirector;

    TextureSet playerTextures;

    string type;

    public void Init()
    {
        // Building a fresh set on each call means the ramp collections start empty before the
        // light and dark entries are added.
        playerTextures = new TextureSet();

        mainTextureDirector = MainDirector.Instance.mainTextureDirector;

        string jTexture = mainTextureDirector.jerseyTexture;
        string hTexture = mainTextureDirector.headTexture;
        string sTexture = mainTextureDirector.shortTexture;

        string hName = mainTextureDirector.headName;
        string jName = mainTextureDirector.jerseyName;
        string sName = mainTextureDirector.shortName;


        playerTextures.headTexture = Resources.Load(hTexture) as Texture2D;
        playerTextures.jerseyTexture = Resources.Load(jTexture) as Texture2D;
        playerTextures.shortTexture = Resources.Load(sTexture) as Texture2D;

        // Ramp resources are named by the base name plus a tone suffix, so a base name X loads
        // X_light and X_dark.
        playerTextures.headRamps.Add("light", Resources.Load(hName + "_light") as Texture2D);
        playerTextures.headRamps.Add("dark", Resources.Load(hName + "_dark") as Texture2D);

        playerTextures.jerseyRamps.Add("light", Resources.Load(jName + "_light") as Texture2D);
        playerTextures.jerseyRamps.Add("dark", Resources.Load(jName + "_dark") as Texture2D);

        playerTextures.shortRamps.Add("light", Resources.Load(sName + "_light") as Texture2D);
        playerTextures.shortRamps.Add("dark", Resources.Load(sName + "_dark") as Texture2D);

        UpdatePlayer(playerTextures);
        Initialize();

    }

    void UpdatePlayer(TextureSet set)
    {
        // Random.Range with integer bounds excludes 100, so values 51 to 99 pick light (49 in 100)
        // and values 0 to 50 pick dark.
        type = (Random.Range(0, 100) > 50 ? "light" : "dark");

        Renderer headR = head.GetComponent<Renderer>();
        Renderer bodyR = playerBody.GetComponent<Renderer>();

        Renderer handLeftR = playerHandL.GetComponent<Renderer>();
        Renderer handRightR = playerHandR.GetComponent<Renderer>();

        Renderer legsR = legs.GetComponent<Renderer>();



        headR.material.SetTexture("_MainTex", set.headTexture);
        headR.material.SetTexture("_ColorRamp", set.headRamps[type]);
        bodyR.material.SetTexture("_MainTex", set.jerseyTexture);
        bodyR.material.SetTexture("_ColorRamp", set.jerseyRamps[type]);
        // Both hands share the jersey texture and ramp with the body.
        handRightR.material.SetTexture("_MainTex", set.jerseyTexture);
        handRightR.material.SetTexture("_ColorRamp", set.jerseyRamps[type]);
        handLeftR.material.SetTexture("_MainTex", set.jerseyTexture);
        handLeftR.material.SetTexture("_ColorRamp", set.jerseyRamps[type]);
        legsR.material.SetTexture("_MainTex", set.shortTexture);
        legsR.material.SetTexture("_ColorRamp", set.shortRamps[type]);
    }
}
