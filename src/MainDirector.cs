/*
 * Acts as the persistent singleton that owns every other director. Awake collects the required
 * components on this object, plus Notify, NativeShare and AudioDirector from a spawned Extras
 * prefab, and Init starts them all in a fixed order. GameStorage starts before the directors that
 * read it, and LevelDirector takes its storage, store, achievements and events references from
 * this object. Other code reaches shared state such as hasSound through the singleton instance.
 */
using UnityEngine;

/// <summary>
/// Makes Unity add each director that Awake fetches with GetComponent to the same GameObject.
/// </summary>
[RequireComponent(typeof(AdsDirector))]
[RequireComponent(typeof(StoreDirector))]
[RequireComponent(typeof(MainTextureDirector))]
[RequireComponent(typeof(LeaderboardsDirector))]
[RequireComponent(typeof(AnalyticsDirector))]
[RequireComponent(typeof(AchievementsDirector))]
[RequireComponent(typeof(UX_BackButton))]
[RequireComponent(typeof(AndroidRotationDirectior))]
[RequireComponent(typeof(EventsDirector))]
[RequireComponent(typeof(LevelDirector))]
[RequireComponent(typeof(StarDirector))]
[RequireComponent(typeof(GameStorage))]
public class MainDirector : Singleton<MainDirector>
{
    [HideInInspector]
    public EventsDirector eventsDirector;
    [HideInInspector]
    public AnalyticsDirector analyticsDirector;
    [HideInInspector]
    public MainTextureDirector mainTextureDirector;
    [HideInInspector]
    public GameStorage gameStorage;
    [HideInInspector]
    public StoreDirector storeDirector;
    [HideInInspector]
    public AdsDirector adsDirector;
    [HideInInspector]
    public StarDirector starPlayerDirector;
    [HideInInspector]
    public Notify notificationDirector;
    [HideInInspector]
    public LevelDirector levelDirector;
    [HideInInspector]
    public UX_BackButton backButtonDirector;
    [HideInInspector]
    public NativeShare shareDirector;
    [HideInInspector]
    public LeaderboardsDirector leaderBoardsDirector;
    [HideInInspector]
    public AchievementsDirector achievementsDirector;
    [HideInInspector]
    public AudioDirector audioDirector;
    [HideInInspector]
    public AndroidRotationDirectior rotationDirector;

    public UI currentUI = UI.SPLASH;
    [HideInInspector]
    public bool hasSound = true;
    [HideInInspector]
    public bool activeStarPlayer;
    [HideInInspector]
    public int currentScore;

    #region EXTRAS_PREFAB

    private ExtrasHolder extrasHolder;
    private string Extras_Prefab = "Prefabs/MainDirector/Extras/Extras";
    
    #endregion



    /// <summary>
    /// The constructor is protected so instances come from the Singleton base rather than from new.
    /// </summary>
    protected MainDirector() { }

    void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject); //We dont want Main Director to be destroyed.
        // Runs before the GetComponent calls; the extra directors come from the children of the
        // instantiated prefab.
        SetupChildren();
        gameStorage = GetComponent<GameStorage>();
        levelDirector = GetComponent<LevelDirector>();
        analyticsDirector = GetComponent<AnalyticsDirector>();
        mainTextureDirector = GetComponent<MainTextureDirector>();
        storeDirector = GetComponent<StoreDirector>();
        adsDirector = GetComponent<AdsDirector>();
        starPlayerDirector = GetComponent<StarDirector>();
        leaderBoardsDirector = GetComponent<LeaderboardsDirector>();
        achievementsDirector = GetComponent<AchievementsDirector>();
        backButtonDirector = GetComponent<UX_BackButton>();
        eventsDirector = GetComponent<EventsDirector>();
        rotationDirector = GetComponent<AndroidRotationDirectior>();

        // Copies the stored sound setting; the GameStorage.hasSound setter keeps the two in step
        // afterwards.
        hasSound = gameStorage.hasSound;
    }
     
    void SetupChildren()
    {
        GameObject newObj = Instantiate((GameObject)Resources.Load(Extras_Prefab));
        newObj.transform.SetParent(transform);
        newObj.transform.name = "Extras";
        extrasHolder = newObj.GetComponent<ExtrasHolder>();
        notificationDirector = newObj.GetComponentInChildren<Notify>();
        shareDirector = newObj.GetComponentInChildren<NativeShare>();
        audioDirector = newObj.GetComponentInChildren<AudioDirector>();

    }

    public void Init()
    {
        // Once initialized is set, further calls return without starting the directors again.
        if(initialized)
            return;
        rotationDirector.Init();
        backButtonDirector.Init(this);
        // Storage starts before the directors that read it during their own Init.
        gameStorage.Init();
        analyticsDirector.Init(this);
        mainTextureDirector.Init(this);
        adsDirector.Init(this);
        starPlayerDirector.Init(this);
        storeDirector.Init(this);
        levelDirector.Init(this);
        shareDirector.Init(this);
        audioDirector.Init(this);
        eventsDirector.Init(this);
        // Subscribed before the leaderboards Init, which may sign in, so the store hears the first
        // sign-in.
        leaderBoardsDirector.onSignIn += storeDirector.OnSignIn;
        leaderBoardsDirector.Init(this);
        achievementsDirector.Init(this);
        // Notify receives only the storage, not this director.
        notificationDirector.Init(gameStorage);

        //We run this at the end
        Initialize();
    }

    public void ExitGame()
    {
        // This Android-only JNI call sends the app's task to the background instead of ending the
        // process, and both Java handles are disposed afterwards.
        AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        bool success = activity.Call<bool>("moveTaskToBack", true);
        activity.Dispose();
        activityClass.Dispose();
    }
}
