/*
 * Keeps the three-panel skybox level with the camera in z and swaps its textures as play moves
 * through the environment order. OnGoal counts goals and steps to the next environment, wrapping
 * to the start. OnBallEnterNewLine then triggers the swap a set number of lines into the new
 * environment. A swap slides a temporary skybox up into view, then copies its textures onto the
 * real materials and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

[System.Serializable]
public class EnvironmentSkyboxData
{
    public EnvironmentType type;
    public Texture2D leftTexture;
    public Texture2D centerTexture;
    public Texture2D rightTexture;
}

public class NeoSkyboxController : MonocleBehaviour
{
    Transform cameraTransform;
    Vector3 oldPos;
    GameDirector gameDirector;

    List<EnvironmentOrderData> data;
    EnvironmentType currentType;
    int countToNext;
    int currentCount;
    int currentIndex;
    int currentLineCount;
    bool wrapped;

    public Vector3 offset;
    public Material leftMat;
    public Material centerMat;
    public Material rightMat;
    public int changeBackgroundLine;
    public GameObject evenFakerSkybox;

    public List<EnvironmentSkyboxData> skyboxTextures;
    EvenFakerSkybox fakeSkybox;

    public void Init(EnvironmentDirector d)
    {
        gameDirector = d.gameDirector;
        cameraTransform = gameDirector.cameraDirector.transform;
        //set number of environment and actual data type
        data = d.environmentOrder;
        currentIndex = 0;
        currentType = data[currentIndex].type;
        countToNext = data[currentIndex].count;
        // currentCount begins at 1, so with count 3 the first environment advances after 2 goals.
        // Later environments reset it to 0 and need all 3.
        currentCount = 1;
        currentLineCount = 0;
        gameDirector.onGoal += OnGoal;
        gameDirector.playerDirector.onBallEnterNewLine += OnBallEnterNewLine;
        //first time
        SetSkyboxTexture(false);
        Initialize();
    }

    void SetSkyboxTexture(bool animate = true)
    {
        var skybox = skyboxTextures.Find(x => x.type == currentType);
        // A type with no texture entry leaves the current skybox as it is.
        if (skybox == null)
            return;
        if (animate)
            BringInFaker(skybox);
        else
            SetMainTexture(skybox);
    }

    void BringInFaker(EnvironmentSkyboxData d)
    {
        fakeSkybox = Instantiate(evenFakerSkybox).GetComponent<EvenFakerSkybox>();
        fakeSkybox.transform.SetParent(transform);
        fakeSkybox.SetTexture(d.leftTexture, d.rightTexture, d.centerTexture);
        // Starts 10 units below and 0.2 nearer than the real panels, then rises to y 0 over 0.5 s.
        fakeSkybox.transform.localPosition = new Vector3(0, -10, -0.2f);
        fakeSkybox.transform.DOLocalMoveY(0, 0.5f).OnComplete(() => {
            OnFakerFinishedMoving(d);
        });
    }

    void OnFakerFinishedMoving(EnvironmentSkyboxData d)
    {
        SetMainTexture(d);
        Destroy(fakeSkybox.gameObject);
    }

    void SetMainTexture(EnvironmentSkyboxData d)
    {
        var textureProperty = "_MainTex";
        centerMat.SetTexture(textureProperty, d.centerTexture);
        leftMat.SetTexture(textureProperty, d.leftTexture);
        rightMat.SetTexture(textureProperty, d.rightTexture);
    }

    /// <summary>
    /// Skipped during the opening environment of the first pass. Otherwise it fires once per
    /// environment, when the line count since that environment began equals changeBackgroundLine.
    /// </summary>
    void OnBallEnterNewLine()
    {
        //start the change early
        if ((currentIndex > 0 || wrapped) && currentLineCount == changeBackgroundLine)
        {
            //if we are transiiton, put the faker texture
            //then fade out
            //then take the real one
            SetSkyboxTexture();
        }
        currentLineCount++;
    }

    void OnGoal()
    {
        currentCount++;
        if (currentCount >= countToNext)
        {
            gameDirector.OnEnterNewEnvironment(currentIndex);
            currentCount = 0;
            currentLineCount = 0;
            currentIndex++;
            if (currentIndex >= data.Count)
            {
                currentIndex = 0;
                wrapped = true;
            }
            currentType = data[currentIndex].type;
            countToNext = data[currentIndex].count;
        }
    }

    void OnDestroy()
    {
        gameDirector.onGoal -= OnGoal;
        gameDirector.playerDirector.onBallEnterNewLine -= OnBallEnterNewLine;
    }

    void LateUpdate()
    {
        if (!initialized)
            return;
        oldPos = transform.position;
        transform.position = new Vector3(oldPos.x, oldPos.y, offset.z + cameraTransform.position.z);
    }
}
