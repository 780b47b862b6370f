using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using HedgehogTeam.EasyTouch;

public class UI_JerseyPanelScript : MonocleBehaviour {

    // Have reference to Main Menu UI to load
    public UI_MainMenuPanel mainMenuPanel;

    // Reference to menu player inner UI
    public UI_MenuPlayer menuPlayer;

    public UI_MilsScript milScript;
    public UI_StoreScript storeScript;

    private List<PlayerTextureData> textureData;
    private MainTextureDirector textureDirector;
    private GameStorage gameStorage;

    private StoreDirector storeDirector;

    public GameObject baseModel;
    public GameObject ScrollRect;
    public GameObject ScrollBar;
    public GameObject testModel;

    public UI_JerseyButton jerseyButtonScript;
    public UI_ShortButton shortButtonScript;

    public Text buttonText;

    private List<UI_ModelScipt> models;
    public UI_ColliderScript ui_collider;


    private int currentModel;

    public Canvas canvas;
    public Camera cam;


    private int[] jerseyData;
    private int[] shortData;


    private int currentJerseyButton;
    private int currentShortsButton;

    public Button pickButton;

    public Image backgroundImage;

    private ResolutionChange resChange;

    private RectTransform rect;

    private int button1 = 1;
    private int button2 = 1;

    private string tempJerseyTexture = string.Empty;
    private string tempShortTexture = string.Empty;
    private string tempJerseyName = string.Empty;
    private string tempShortName = string.Empty;

    // Use this for initialization
    void Awake()
    {
        // get Rect Transform component
        rect = GetComponent<RectTransform>();


        // diable colider
        ui_collider.gameObject.SetActive(false);

        models = new List<UI_ModelScipt>();

        resChange = GetComponent<ResolutionChange>();
        resChange.onResolutionChange += OnResChange;
    }

    void OnResChange(Resolution r)
    {
        if (r == Resolution.iPhoneX)
        {
            backgroundImage.material.SetFloat("RepeatX", 18f);
        }
        else
        {
            backgroundImage.material.SetFloat("RepeatX", 6f);
        }
    }

    void OnEnable()
    {
        // set this ui to current
        MainDirector.Instance.currentUI = UI.JERSEY;
        // set position and rotation of camera
        cam.transform.position = new Vector3(0f, 1f, -10f);
        cam.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        canvas.renderMode = RenderMode.ScreenSpaceCamera;

        // setup texture name

        if (initialized)
        {
            SetupTextures();
        }
        milScript.Init();

        // start entry animation
        EntryAnimation();
    }

    void EntryAnimation()
    {
        ResetPosition();
        rect.DOPivotX(0.5f, 0.5f);
    }

    void ResetPosition()
    {
        rect.pivot = new Vector2(-100f, 0.5f);
    }

    void Start()
    {

        // reference to main director
        MainDirector md = MainDirector.Instance;

        // reference to texture director
        textureDirector = md.mainTextureDirector;
        // reference to player texture
        textureData = textureDirector.playerTextureData;

        // reference to game storage
        gameStorage = md.gameStorage;

        // reference to store director
        storeDirector = md.storeDirector;

        // setup current model
        currentModel = gameStorage.modelNumber;


        // create model button 
        // check if player texture data is not empty
        if (textureData.Count > 0)
        {
            // create basemodel, which is a prefab object, base on number of texture data
            // position them nicely in order - left to right
            int posX = 2;
            for (int i = 0; i < textureData.Count; i++)
            {
                // instatiate base model
                GameObject tempM = Instantiate(baseModel);
                // set base model parent
                tempM.transform.parent = ScrollRect.transform;
                // add model script to model
                tempM.AddComponent<UI_ModelScipt>();
                // set skin type of model
                tempM.GetComponent<UI_ModelScipt>().SetData(textureData[i], i, (Random.Range(0, 100) > 50 ? "light" : "dark"));
                // set position of model
                tempM.transform.position = new Vector3(posX, tempM.transform.position.y, tempM.transform.position.z);

                posX += 3;

                // add models to model list
                models.Add(tempM.GetComponent<UI_ModelScipt>());

                // adjust scroll bar
                RectTransform bar = ScrollBar.GetComponent<RectTransform>();
                // last model
                if(i >= textureData.Count - 1)
                {
                    bar.sizeDelta = new Vector2(bar.sizeDelta.x + 10f, bar.sizeDelta.y);
                }
                else
                {
                    bar.sizeDelta = new Vector2(bar.sizeDelta.x + 100f, bar.sizeDelta.y);
                }
            }

            // -> each model has separate buttons
            // -> we loop through the models and load bought data status
            for (int i = 0; i < textureData.Count; i++)
            {
                int n = i;

				gameStorage.currentModelNumber = n;

                // check for jersey buttons
                jerseyData = new int[textureData[n].jerseyButtons.Count];
                for(int j = 0; j < textureData[n].jerseyButtons.Count; j++)
                {
                    if(gameStorage.modelJerseyUnlockData.Length <= j)
                    {
                        jerseyData[j] = 0;
                    }
                    else
                    {
                        jerseyData[j] = gameStorage.modelJerseyUnlockData[j];
                    }
                    
                }

                // save data
                gameStorage.modelJerseyUnlockData = jerseyData;

                // check for shorts buttons
                shortData = new int[textureData[n].shortButtons.Count];
                for (int j = 0; j < textureData[n].shortButtons.Count; j++)
                {
                    if (gameStorage.modelShortsUnlockData.Length <= j)
                    {
                        shortData[j] = 0;
                    }
                    else
                    {
                        shortData[j] = gameStorage.modelShortsUnlockData[j];
                    }
                    
                }

                // save data
                gameStorage.modelShortsUnlockData = shortData;
            }
        }



        ui_collider.gameObject.SetActive(true);

        SetupTextures();

        Initialize();
    }


    private void SetupTextures()
    {
        // setup texture names
        tempJerseyTexture = textureData[currentModel].jerseyTexture;
        tempShortTexture = textureData[currentModel].shortsTexture;

        tempJerseyName = textureData[currentModel].jerseyRamps[gameStorage.jeryseyType];
        tempShortName = textureData[currentModel].shortRamps[gameStorage.shortType];

    }


    // button method to toggle jersey menu
    public void Button_ToggleGameObject(bool em)
    {
        // set position and rotation of camera
        cam.transform.position = new Vector3(5f, -4.82f, 10.85f);
        cam.transform.rotation = Quaternion.Euler(new Vector3(4.41f, -16.02f, 0f));
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;

        if (!em)
        {
            rect.DOPivotX(-100f, 0.5f).OnComplete(() =>
            {
                gameObject.SetActive(em);
            });
        }
        else
        {
            gameObject.SetActive(em);
        }
    }
    //When first activating 
    public void UpdateUI(int modelNumber, int selectedJersey, int selectedShort)
    {
        currentModel = modelNumber;
        gameStorage.currentModelNumber = currentModel;
        jerseyData = gameStorage.modelJerseyUnlockData;
        shortData = gameStorage.modelShortsUnlockData;



        for (int i = 0; i < textureData[modelNumber].jerseyButtons.Count; i++)
        {
            jerseyButtonScript.ChangeJerseyButtonImage(i, textureData[modelNumber].jerseyButtons["Button" + (i + 1)]);
        }
        for (int i = 0; i < textureData[modelNumber].shortButtons.Count; i++)
        {
            shortButtonScript.ChangeShortButtonImage(i, textureData[modelNumber].shortButtons["Button" + (i + 1)]);
        }
        tempJerseyTexture = textureData[modelNumber].jerseyTexture;
        tempShortTexture = textureData[modelNumber].shortsTexture;

        jerseyButtonScript.changeJerseySelectIcon(selectedJersey);
        shortButtonScript.changeShortSelectIcon(selectedShort);



    }

    public Texture2D GetButtonSprite(string path)
    {
        return Resources.Load(path) as Texture2D;
    }

    //----------------Jersey

    public Texture2D UpdateJerseyTexture(int buttonNumber)
    {
        currentJerseyButton = buttonNumber;
        jerseyButtonScript.changeJerseySelectIcon(buttonNumber);

        // update colour ramp
        string rampName = textureData[currentModel].jerseyRamps["Type" + (buttonNumber + 1)];
        Object temp = Resources.Load(rampName + "_" + models[currentModel].skinType);
        tempJerseyName = rampName;

        // set button value
        button1 = (buttonNumber + 1);

        UpdateButton();

        return temp as Texture2D;
    }

    //---------------Shorts
    public Texture UpdateShortsTexture(int buttonNumber)
    {
        currentShortsButton = buttonNumber;
        shortButtonScript.changeShortSelectIcon(buttonNumber);

        // update colour ramp
        string rampName = textureData[currentModel].shortRamps["Type" + (buttonNumber + 1)];
        tempShortName = rampName;
        Object temp = Resources.Load(rampName + "_" + models[currentModel].skinType);


        // set button value
        button2 = (buttonNumber + 1);


        UpdateButton();

        return temp as Texture2D;
    }

    public void FinalizeTexture()
    {

        textureDirector.headTexture = textureData[currentModel].headTexture;
        textureDirector.jerseyTexture = tempJerseyTexture;
        textureDirector.shortTexture = tempShortTexture;

        textureDirector.jerseyName = tempJerseyName;
        textureDirector.shortName = tempShortName;

        gameStorage.modelNumber = currentModel;
        gameStorage.jeryseyType = "Type" + button1;
        gameStorage.shortType = "Type" + button2;


    }

    public int oneLock = 30;
    public int twoLock = 50;

    public void Button()
    {
        // For every click, we check for state selected
        // -> check for back ground 
        // -> or for store button

        int jData = jerseyData[currentJerseyButton];
        int sData = shortData[currentShortsButton];
        int coins = storeDirector.GetCoins();

        if (jData == 1 && sData == 1)
        {
            // both unlock
            buttonActivate();
        }
        // both locked
        // adjust number of coins to substract
        else if (jData == 0 && sData == 0 && coins >= twoLock)
        {
            // unlock data
            jerseyData[currentJerseyButton] = 1;
            shortData[currentShortsButton] = 1;

            // save data
            gameStorage.modelJerseyUnlockData = jerseyData;
            gameStorage.modelShortsUnlockData = shortData;

            // substract coins
            storeDirector.RemoveCoin(twoLock);

            buttonActivate();
        }
        // jersey locked
        else if (jData == 0 && sData == 1 && coins >= oneLock)
        {
            // unlock data
            jerseyData[currentJerseyButton] = 1;

            // save data
            gameStorage.modelJerseyUnlockData = jerseyData;

            // substract coins
            storeDirector.RemoveCoin(oneLock);

            buttonActivate();
            
        }
        // short locked
        else if (jData == 1 && sData == 0 && coins >= oneLock)
        {
            // unlock data
            shortData[currentShortsButton] = 1;

            // save data
            gameStorage.modelShortsUnlockData = shortData;

            // substract coins
            storeDirector.RemoveCoin(oneLock);

            buttonActivate();
        }
        // both locked, no coins
        // go to store
        else if (jData == 0 && sData == 0 && coins < twoLock)
        {
            Button_ToggleGameObject(false);
            storeScript.Button_ToggleGameObject(true);
        }
        // jersey or short locked, no coins
        // go to store
        else if (jData == 0 || sData == 0 || coins < oneLock)
        {
            Button_ToggleGameObject(false);
            storeScript.Button_ToggleGameObject(true);
        }
    }

    //Update button after selected changed
    public void UpdateButton()
    {
        int jData = jerseyData[currentJerseyButton];
        int sData = shortData[currentShortsButton];
        int coins = storeDirector.GetCoins();
        if (jData == 1 && sData == 1)
        {
            buttonText.text = "PICK";
        }
        // both locked
        else if (jData == 0 && sData == 0)
        {
            buttonText.text = twoLock.ToString() + " MILS";
        }
        // jersey locked
        else if (jData == 0 && sData == 1)
        {
            buttonText.text = oneLock.ToString() + " MILS";
        }
        // short locked
        else if (jData == 1 && sData == 0)
        {
            buttonText.text = oneLock.ToString() + " MILS";
        }
    }

    // buttonActivate 
    void buttonActivate()
    {
        // setup jersey type
        FinalizeTexture();

        // update texture
        menuPlayer.Init();

        // setup main menu panel
        mainMenuPanel.Button_ToggleGameObject(true);

        // toggle game object
        Button_ToggleGameObject(false);
    }
}
