/*
 * Gathers references to scene objects, managers and asset holders into one component filled in the
 * Inspector. Other scripts fetch it, as Swordfish and Teapot do through Util.GlobalRefs(), and
 * read fields from it such as prefabs, sprites, audioRefs, audioPlayer, objectsPool, tileLocking
 * and tileCreator. It holds no logic. Every field is public and stays null until assigned, so a
 * missing assignment shows up only when a caller dereferences it. The Header attributes only group
 * the fields in the Inspector.
 */
using UnityEngine;


//This is the main public code reference
//set in inspector as: " r "

public class GlobalRefs : MonoBehaviour
{
    [Header("GameObjects")]
    public GameObject levelsGO;
    public GameObject mapGO;
    public GameObject sidebarGO;
    public GameObject mainBGGO;

    [Header("Transforms")]
    public Transform globalHudCurrencyT;
    /// <summary>
    /// A TrayAnimation, so the HUD currency tray can be slid in and out with its Show and Hide
    /// methods.
    /// </summary>
    public TrayAnimation hudCurrencyTrayAnim;
    public Transform hudButtonsLeftT;
    public Transform hudButtonsRightT;
    public Transform indicatorsT;
    public Transform MapUIGroupT;
    public Transform globalCanvasT;
    public RectTransform GoalGrid;
    public RectTransform GlobalCanvasRT;

    [Header("Dialogs")]
    public DialogManager dialogMG;
    public LevelGoalsDialog levelGoalsDialog;
    public LevelCompleteDialog levelCompleteDialog;
    public LevelStartDialog levelStartDialog;
    /// <summary>
    /// Typed LevelStartDialog, the same component type as levelStartDialog.
    /// </summary>
    public LevelStartDialog levelFailDialog;

    [Header("Global Managers")]
    public BoosterManager boostMG;
    public PreLevelBoosterManager preLvBoosterMG;
    public LivesManager livesMG;
    public AreaLabelsManager areaLabelsMG;
    public LvUpRewardsManager lvUpRewardsMG;
    public MovesManager movesMG;
    public AffirmationsManager affirmationsMG;
    public MatchableManager matchableMG;

    [Header("Tutorials")]
    public LevelTutorials lvTuts;
    public BoosterTutorial boosterTutorial;
    public  BoosterInstructions boosterInstructions;

    [Header("Level Managers")]
    public LevelLoader levelLoader;
    public TileCreator tileCreator;
    public FishTileManager fishTileMG;
    public OffboardTilePicker offboardTilePicker;
    /// <summary>
    /// Swordfish registers the lock columns of its projectiles here.
    /// </summary>
    public TileLocking tileLocking;
    public BlastManager blastManager;
    public SwimmingFishCreator swimFishCreator;
    public SeaweedManager seaweedMG;
    public ObjectsPool objectsPool;
    public SandDollarManager sandDollarMG;
    public HintManager hintMG;
    public WinLose winLose;

    [Header("Misc")]
    public LevelHUD levelHUD;
    public NextLevelButton nextLevelButton;
    public ScoreDisplay scoreDisplay;
    public GoalsDisplay lvHudGoalDisplay;
    public BoosterHub boosterHub;
    public BoosterHints boosterHints;
    public PaintPalette paintPalette;
    public MapCamera mapCamera;
    public PointsDisplay pointsDisplay;
    public BlastTextAnim blastTextAnim;
    public LevelCompleteAnim levelCompleteAnim;
    /// <summary>
    /// Two DarkScreen fields of the same type, each assigned separately.
    /// </summary>
    public DarkScreen uiDarkScreen;
    public DarkScreen spriteDarkScreen;
    public PrizeWheelButton prizeWheelButton;
    public LoadingIndicator loadingIndicator;
    public OptionMenu optionMenu;
    public Animator mascotAnim;

    [Header("GameSparks")]
    public GameSparksHub gameSparksHub;
    public GameSparksLeaderboard gameSparksLeaderboard;

    [Header("Backgrounds")]
    public MapBackground mainMapBG;

    /// <summary>
    /// The header places these components on the same GameObject as GlobalRefs, but they are still
    /// assigned in the Inspector.
    /// </summary>
    [Header("On this (Global) Gameobject")]
    public IAPManager iAPMG;
    public CurrencyManager currencyManager;
    public MatchySceneManager sceneMG;
    /// <summary>
    /// Swordfish reads its directional projectile prefabs from here, and the sprites field supplies
    /// the swordfish and urchin sprites.
    /// </summary>
    public PrefabRefs prefabs;
    public SpriteRefs sprites;
    public MultiSpriteRefs multiSprites;
    public AudioRefs audioRefs;
    public AudioPlayer audioPlayer;
    public AudioHelper audioHelper;
    public AudioPlayerAndroidHelper audioPlayerAndroidHelper;
    public Score score;
    public GoalManager goalMG;
    public AudioMuted audioMute;
    public LevelGoals levelGoals;
    public Boosts boosts;
    public GoalTypes goalTypes;
    public SaveLoad saveLoad;
    public NotificationManager notificationMG;
    public SplitTesting splitTesting;
    public EventsManager eventsMG;
    public EventManagerSpacer SpacerNonEventMG;
    public EventManagerFishPiper fishPiperMG;
    public EventManagerStarfishTourney starfishTourneyMG;
    public AdShower adShower;
    public AnimRefs animRefs;
    public StarRewardsManager starRewardsMG;
    public SalesManager salesMG;
    public PrizesManager prizesMG;
}
