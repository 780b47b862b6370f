/*
 * Holds the three materials of a temporary skybox and assigns the left, center and right textures
 * to their main texture slot in one call.
 */
using UnityEngine;

public class EvenFakerSkybox : MonocleBehaviour
{
    public Material fakeLeft;
    public Material fakeRight;
    public Material fakeCenter;

    string textureProperty = "_MainTex";

    public void SetTexture(Texture2D left, Texture2D right, Texture2D center)
    {
        fakeLeft.SetTexture(textureProperty, left);
        fakeCenter.SetTexture(textureProperty, center);
        fakeRight.SetTexture(textureProperty, right);
    }
}
