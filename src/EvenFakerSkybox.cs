using UnityEngine;

public class EvenFakerSkybox : MonocleBehaviour
{
    public Material fakeLeft;
    public Material fakeRight;
    public Material fakeCenter;

    string fakeMat = "_MainTex";

    public void SetTexture(Texture2D left, Texture2D right, Texture2D center)
    {
        fakeLeft.SetTexture(fakeMat, left);
        fakeCenter.SetTexture(fakeMat, center);
        fakeRight.SetTexture(fakeMat, right);
    }
}
