/*
 * Builds the whole Game scene in code at run time. Create makes a Global object holding GlobalRefs
 * and the managers, then builds the camera, the global canvas, the levels view under the camera,
 * the map and the dialogs the scene keeps. Each helper stores what it builds in the static field
 * r, and later helpers read earlier entries, so Create's order is required. The managers come
 * first, then the canvas, whose option menu and dialog manager the levels view and scene dialogs
 * bind to. Button listeners are wired as each object is created, and parts that start hidden are
 * made inactive through Build.Inactive.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The scene "Game": every object that GlobalRefs names, each manager with the inspector fields and
// children its code looks up, the buttons wired as the scene wired them. Art is a blank placeholder
// named after its field.
public static class GameScene
{
    /// <summary>
    /// Create assigns this before anything else and every helper reads it. Calling Create again
    /// points it at the new GlobalRefs.
    /// </summary>
    static GlobalRefs r;

    public static void Create()
    {
        GameObject global = Build.Go("Global", null);
        r = global.AddComponent<GlobalRefs>();
        // The EventSystem is a root object, and without it the UI buttons built below receive no
        // clicks.
        Build.Go("EventSystem", null, typeof(EventSystem));
        GlobalComponents(global);
        // It receives r after GlobalComponents has set r.prefabs, so the PrefabRefs component
        // exists by then.
        Tiles.FillPrefabRefs(r);
        Transform camT = MainCamera();
        // GlobalCanvas must come before LevelsView: the levels HUD's options button binds
        // r.optionMenu.ToggleActive, which Options sets. SceneDialogs also needs r.dialogMG from
        // it.
        Transform canvasT = GlobalCanvas();
        // LevelsView reads r.prefabs.goalItemPrefab at this point, so it sees whatever the field
        // holds after Tiles.FillPrefabRefs.
        LevelsView(camT);
        Map(canvasT);
        SceneDialogs(canvasT);
    }

    // ---- the Global object: its managers ----

    static void GlobalComponents(GameObject global)
    {
        // The managers all live on the one Global object. Where GlobalRefs has a field for one,
        // the component is stored there so other code reaches it through r.
        r.iAPMG = global.AddComponent<IAPManager>();
        r.currencyManager = global.AddComponent<CurrencyManager>();
        r.sceneMG = global.AddComponent<MatchySceneManager>();
        r.prefabs = global.AddComponent<PrefabRefs>();
        // r.sprites holds what Build.Placeholders returns for the new SpriteRefs. The canvas later
        // reads CurrencyIcon and LivesIcon from it, so this must run before GlobalCanvas.
        r.sprites = Build.Placeholders(global.AddComponent<SpriteRefs>());
        r.multiSprites = global.AddComponent<MultiSpriteRefs>();
        // Each public field of MultiSpriteRefs gets a SkinType built from that field's own name.
        // Every such field must therefore accept a SkinType, or SetValue throws.
        foreach (FieldInfo f in typeof(MultiSpriteRefs).GetFields())
            f.SetValue(r.multiSprites, Skin(f.Name));
        r.audioRefs = Build.Placeholders(global.AddComponent<AudioRefs>());
        r.saveLoad = global.AddComponent<SaveLoad>();
        r.audioPlayer = global.AddComponent<AudioPlayer>();
        r.audioHelper = global.AddComponent<AudioHelper>();
        r.audioPlayerAndroidHelper = global.AddComponent<AudioPlayerAndroidHelper>();
        r.audioMute = global.AddComponent<AudioMuted>();
        r.score = global.AddComponent<Score>();
        r.goalMG = global.AddComponent<GoalManager>();
        r.goalTypes = global.AddComponent<GoalTypes>();
        r.levelGoals = global.AddComponent<LevelGoals>();
        r.boosts = global.AddComponent<Boosts>();
        r.notificationMG = global.AddComponent<NotificationManager>();
        r.splitTesting = global.AddComponent<SplitTesting>();
        r.eventsMG = global.AddComponent<EventsManager>();
        r.SpacerNonEventMG = global.AddComponent<EventManagerSpacer>();
        r.fishPiperMG = global.AddComponent<EventManagerFishPiper>();
        r.starfishTourneyMG = global.AddComponent<EventManagerStarfishTourney>();
        r.adShower = global.AddComponent<AdShower>();
        r.animRefs = global.AddComponent<AnimRefs>();
        // The dialog panel controller has an Idle state and a half-second Wobble state that
        // returns to Idle, started by the Wobble trigger.
        r.animRefs.dialogPanelControl = new RuntimeAnimatorController()
            .AddState("Idle", 1f).AddState("Wobble", 0.5f, "Idle").AddTrigger("Wobble", "Wobble");
        r.starRewardsMG = global.AddComponent<StarRewardsManager>();
        r.salesMG = global.AddComponent<SalesManager>();
        r.prizesMG = global.AddComponent<PrizesManager>();

        r.boostMG = global.AddComponent<BoosterManager>();
        r.preLvBoosterMG = global.AddComponent<PreLevelBoosterManager>();
        r.lvUpRewardsMG = global.AddComponent<LvUpRewardsManager>();
        r.affirmationsMG = global.AddComponent<AffirmationsManager>();
        r.matchableMG = global.AddComponent<MatchableManager>();
        r.tileCreator = global.AddComponent<TileCreator>();
        r.fishTileMG = global.AddComponent<FishTileManager>();
        // These two components are added to Global but not stored in r.
        global.AddComponent<FishTileComboIndication>();
        global.AddComponent<MatchableIndicators>();
        r.offboardTilePicker = global.AddComponent<OffboardTilePicker>();
        r.tileLocking = global.AddComponent<TileLocking>();
        r.swimFishCreator = global.AddComponent<SwimmingFishCreator>();
        r.seaweedMG = global.AddComponent<SeaweedManager>();
        r.objectsPool = global.AddComponent<ObjectsPool>();
        r.sandDollarMG = global.AddComponent<SandDollarManager>();
        r.hintMG = global.AddComponent<HintManager>();
        r.winLose = global.AddComponent<WinLose>();
        r.gameSparksHub = global.AddComponent<GameSparksHub>();
        r.gameSparksLeaderboard = global.AddComponent<GameSparksLeaderboard>();
    }

    static SkinType Skin(string name)
    {
        // Each SkinType field gets the sprite named by the skin name followed by the field name.
        // For a skin named A and a field B, the sprite is looked up as AB.
        var skin = new SkinType();
        foreach (FieldInfo f in typeof(SkinType).GetFields())
            f.SetValue(skin, Build.Sprite(name + f.Name));
        return skin;
    }

    // ---- the camera, with the sprite dark screen ----

    static Transform MainCamera()
    {
        GameObject cam = Build.Go("Main Camera", null);
        cam.tag = "MainCamera";
        // At z = -15 the camera sits in front of the map background, which is placed at z = 5
        // inside Map.
        cam.transform.position = new Vector3(0f, 0f, -15f);
        cam.AddComponent<Camera>().orthographicSize = 10f;
        // The camera carries a Rigidbody2D with zero gravity scale, so physics does not pull it
        // down.
        cam.AddComponent<Rigidbody2D>().gravityScale = 0f;
        r.mapCamera = cam.AddComponent<MapCamera>();

        GameObject dark = Build.Go("SpriteDarkScreen", cam.transform, typeof(SpriteRenderer), typeof(BoxCollider2D));
        // The dark screen's renderer starts disabled, while its collider is sized and enabled from
        // the start.
        dark.GetComponent<SpriteRenderer>().enabled = false;
        dark.GetComponent<BoxCollider2D>().size = new Vector2(20f, 40f);
        r.spriteDarkScreen = dark.AddComponent<DarkScreen>();
        return cam.transform;
    }

    // ---- the global canvas: currency tray, map UI, sidebar, options ----

    static Transform GlobalCanvas()
    {
        GameObject canvas = Build.Ui("GlobalCanvas", null, typeof(Canvas), typeof(OrientationChangeCallback));
        Transform canvasT = canvas.transform;
        r.globalCanvasT = canvasT;
        r.GlobalCanvasRT = canvas.GetComponent<RectTransform>();

        // The dialog manager is built first on the canvas. The BuyCoinsButton below binds
        // r.dialogMG.ShowBuyCoinsDialog, and SceneDialogs later parents the dialogs under this
        // object.
        r.dialogMG = Build.Ui("Dialogs", canvasT).AddComponent<DialogManager>();
        GameObject darkUi = Build.Ui("DarkScreen", canvasT, typeof(Image));
        darkUi.GetComponent<Image>().enabled = false;
        r.uiDarkScreen = darkUi.AddComponent<DarkScreen>();

        // the currency tray: coins and lives
        GameObject tray = Build.Ui("CurrencyTray", canvasT, typeof(TrayAnimation));
        r.globalHudCurrencyT = tray.transform;
        // Tray receives the show and hide positions. The same helper gives the sidebar, level HUD,
        // booster tray and paint palette their own pair.
        r.hudCurrencyTrayAnim = Tray(tray, new Vector3(0f, 860f, 0f), new Vector3(0f, 1100f, 0f));
        GameObject coins = Build.Ui("Coins", tray.transform);
        GameObject coinIcon = Build.Image("CurrencyIcon", coins.transform, r.sprites.CurrencyIcon).gameObject;
        coinIcon.AddComponent<CurrencyIcon>();
        Build.Text("CoinsText", coins.transform).gameObject.AddComponent<PlayerCurrencyDisplay>();
        Build.Button("BuyCoinsButton", coins.transform, r.dialogMG.ShowBuyCoinsDialog, "+");
        // CurrencyManager gets two transforms from the canvas: the coin icon and a separate empty
        // Center object.
        r.currencyManager.currencyDisplayIconT = coinIcon.transform;
        r.currencyManager.globalCanvasCenterT = Build.Ui("Center", canvasT).transform;
        Lives(tray.transform);

        // the map's UI group
        GameObject mapUi = Build.Ui("MapUIGroup", canvasT);
        r.MapUIGroupT = mapUi.transform;
        r.hudButtonsLeftT = Build.Ui("HudButtonsLeft", mapUi.transform).transform;
        r.hudButtonsRightT = Build.Ui("HudButtonsRight", mapUi.transform).transform;
        MapButtons(mapUi.transform);

        Sidebar(canvasT);
        Options(canvasT);

        // The loading indicator starts inactive, and its continuousRotation is set to -6 about the
        // z axis.
        GameObject loading = Build.Inactive(Build.Ui("LoadingIndicator", canvasT, typeof(Image)));
        r.loadingIndicator = loading.AddComponent<LoadingIndicator>();
        r.loadingIndicator.continuousRotation = new Vector3(0f, 0f, -6f);
        return canvasT;
    }

    static TrayAnimation Tray(GameObject go, Vector3 showPos, Vector3 hidePos)
    {
        // Callers keep the TrayAnimation that Build.Add returns, as with r.hudCurrencyTrayAnim and
        // r.levelHUD.trayAnimation.
        TrayAnimation tray = Build.Add<TrayAnimation>(go);
        tray.showPos = showPos;
        tray.hidePos = hidePos;
        return tray;
    }

    static void Lives(Transform parent)
    {
        GameObject lives = Build.Ui("Lives", parent);
        GameObject icon = Build.Image("Icon", lives.transform, r.sprites.LivesIcon).gameObject;
        Build.Text("LivesText", icon.transform);
        Build.Image("Infinity", icon.transform, Build.Sprite("Infinity"));
        Build.Text("TimeText", lives.transform);
        GameObject buy = Build.Ui("BuyButton", lives.transform, typeof(Image));
        // LivesManager is added before the buy button's Button, so the listener binds
        // TryShowBuyLivesDialog of this very instance.
        LivesManager livesMG = lives.AddComponent<LivesManager>();
        r.livesMG = livesMG;
        buy.AddComponent<Button>().onClick.AddListener(livesMG.TryShowBuyLivesDialog);
        // squashers is set to an empty array rather than left null.
        livesMG.squashers = new ContinuousSquashStretch[0];
    }

    static void MapButtons(Transform mapUiT)
    {
        GameObject wheel = Build.Ui("PrizeWheelButton", mapUiT, typeof(Image));
        r.prizeWheelButton = wheel.AddComponent<PrizeWheelButton>();
        // The Button is added after PrizeWheelButton, so its click listener binds to the component
        // just stored in r.prizeWheelButton.
        wheel.AddComponent<Button>().onClick.AddListener(r.prizeWheelButton.ButtonClicked);

        GameObject lvUp = Build.Ui("LvUpRewardsButton", mapUiT, typeof(Image), typeof(DefaultUIPositionSaver));
        // The LvUpRewardsButton is stored on r.lvUpRewardsMG rather than on r. Its click goes to
        // the manager's RewardsButtonClicked, not to the button component.
        r.lvUpRewardsMG.lvUpRewardsButton = lvUp.AddComponent<LvUpRewardsButton>();
        r.lvUpRewardsMG.lvUpRewardsButton.iconImage = Build.Image("Icon", lvUp.transform);
        r.lvUpRewardsMG.lvUpRewardsButton.iconImage.gameObject.AddComponent<BumpShakeAnimation>();
        r.lvUpRewardsMG.lvUpRewardsButton.levelText = Build.Text("LevelText", lvUp.transform);
        lvUp.AddComponent<Button>().onClick.AddListener(r.lvUpRewardsMG.RewardsButtonClicked);

        GameObject stars = Build.Ui("StarRewardsButton", mapUiT, typeof(Image), typeof(ContinuousSquashStretch));
        Build.Image("RewardsIcon", stars.transform).gameObject.AddComponent<BumpShakeAnimation>();
        Build.Inactive(Build.Ui("Bubbles", stars.transform));
        StarRewardsButton starsButton = stars.AddComponent<StarRewardsButton>();
        starsButton.slider = Build.Ui("Slider", stars.transform).AddComponent<Slider>();
        starsButton.countText = Build.Text("CountText", stars.transform);
        stars.AddComponent<Button>().onClick.AddListener(starsButton.ButtonClicked);
        // The StarRewardsButton is handed to r.starRewardsMG, which GlobalComponents created
        // earlier.
        r.starRewardsMG.starRewardsButton = starsButton;

        // The lambda looks up r.sidebarGO when clicked, not now. Sidebar runs after MapButtons, so
        // the field is still unset at this point and no method could be bound directly.
        Build.Button("SidebarButton", mapUiT, null).onClick.AddListener(() => r.sidebarGO.GetComponent<Sidebar>().ToggleSupportView());
        GameObject saleParent = Build.Ui("SaleButtonParent", mapUiT);
        r.salesMG.saleButtonParentT = saleParent.transform;
        // The holiday sale button is built under Build.PrefabHolder() as a template, not inside
        // the map UI. saleButtonParentT is a separate empty parent.
        r.salesMG.holidaySaleButtonPrefab = Build.Button("HolidaySaleButton", Build.PrefabHolder(), r.salesMG.ShowHolidaySaleDialog).gameObject;
    }

    // the support view: the player's name, support email, coupons and the mute toggles
    static void Sidebar(Transform canvasT)
    {
        // The sidebar starts inactive and is reached again through r.sidebarGO.
        GameObject side = Build.Inactive(Build.Ui("Sidebar", canvasT));
        r.sidebarGO = side;
        // The TrayAnimation that Tray returns is not kept here.
        Tray(side, new Vector3(-200f, 0f, 0f), new Vector3(-800f, 0f, 0f));
        Sidebar sidebar = side.AddComponent<Sidebar>();
        Build.Button("CloseButton", side.transform, sidebar.HideSideBar, "X");

        GameObject name = Build.Ui("PlayerNameSupport", side.transform);
        r.starfishTourneyMG.playerNameSupportGO = name;
        // Two managers share this group: the tourney manager gets the group object, and
        // r.gameSparksHub gets its name text.
        r.gameSparksHub.playerNameSupport = Build.Text("PlayerName", name.transform);

        // EmailSender is added to the sidebar itself and bound within the same expression.
        Build.Button("EmailButton", side.transform, side.AddComponent<EmailSender>().SendEmail, "Email Support");

        GameObject coupon = Build.Ui("Coupon", side.transform);
        CouponRedeemer redeemer = coupon.AddComponent<CouponRedeemer>();
        redeemer.inputField = Build.Ui("CouponInput", coupon.transform, typeof(Image)).AddComponent<TMP_InputField>();
        redeemer.feedbackText = Build.Text("FeedbackText", coupon.transform);
        Build.Button("RedeemButton", coupon.transform, redeemer.AttemptToRedeemCoupon, "Redeem");

        MuteToggles(side.transform);
    }

    static AudioMuteControl MuteToggles(Transform parent)
    {
        GameObject go = Build.Ui("AudioMuteControl", parent);
        AudioMuteControl control = go.AddComponent<AudioMuteControl>();
        control.muteSoundToggle = Build.Toggle("MuteSoundToggle", go.transform);
        // Both listeners drop the bool that onValueChanged passes and call the control's handler
        // with no argument.
        control.muteSoundToggle.onValueChanged.AddListener(on => control.MuteSoundToggled());
        control.muteMusicToggle = Build.Toggle("MuteMusicToggle", go.transform);
        control.muteMusicToggle.onValueChanged.AddListener(on => control.MuteMusicToggled());
        // Each call appends its control to r.audioMute.audioMuteControls, starting from an empty
        // array when the field is null. After Create it holds two controls: the sidebar's first,
        // then the options menu's.
        var controls = new List<AudioMuteControl>(r.audioMute.audioMuteControls ?? new AudioMuteControl[0]) { control };
        r.audioMute.audioMuteControls = controls.ToArray();
        return control;
    }

    // the options menu of the levels view: exit the level, the mute toggles; the dark screen closes it
    static void Options(Transform canvasT)
    {
        // OptionMenu is created here inside GlobalCanvas, before LevelsView binds its
        // ToggleActive.
        GameObject options = Build.Inactive(Build.Ui("OptionMenu", canvasT));
        r.optionMenu = options.AddComponent<OptionMenu>();
        Build.Button("ExitLevelButton", options.transform, r.optionMenu.ExitButtonPressed, "Exit");
        MuteToggles(options.transform);
    }

    // ---- the levels view: under the camera, off until a level shows ----

    static void LevelsView(Transform camT)
    {
        // Levels starts inactive as a child of the camera, so it follows the camera. Everything
        // built below it stays inactive in the hierarchy until Levels is turned on.
        GameObject levels = Build.Inactive(Build.Go("Levels", camT));
        r.levelsGO = levels;
        r.levelLoader = levels.AddComponent<LevelLoader>();
        r.pointsDisplay = Build.Go("PointsDisplay", levels.transform).AddComponent<PointsDisplay>();

        GameObject canvas = Build.Ui("LevelCanvas", levels.transform, typeof(Canvas));
        Transform canvasT = canvas.transform;

        GameObject hud = Build.Ui("LevelHUD", canvasT);
        Tray(hud, Vector3.zero, new Vector3(0f, 400f, 0f));
        r.levelHUD = hud.AddComponent<LevelHUD>();
        // The HUD's trayAnimation is fetched with GetComponent after Tray has put one on the
        // object.
        r.levelHUD.trayAnimation = hud.GetComponent<TrayAnimation>();

        GameObject moves = Build.Ui("Moves", hud.transform, typeof(Image), typeof(Glowable));
        Build.Text("MovesText", moves.transform);
        // BurstAnim has Idle plus half-second FadeIn and FadeOut states, and only FadeOut names
        // Idle to return to. FadeInTrigger and FadeOutTrigger start the two fades.
        Build.Ui("BurstAnim", moves.transform).AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("Idle", 1f).AddState("FadeIn", 0.5f).AddState("FadeOut", 0.5f, "Idle")
            .AddTrigger("FadeInTrigger", "FadeIn").AddTrigger("FadeOutTrigger", "FadeOut");
        r.movesMG = moves.AddComponent<MovesManager>();

        GameObject score = Build.Ui("Score", hud.transform);
        r.levelHUD.scoreGO = score;
        r.scoreDisplay = score.AddComponent<ScoreDisplay>();
        r.scoreDisplay.toThreeStarsSlider = Build.Ui("Slider", score.transform).AddComponent<Slider>();
        GameObject indicators = Build.Ui("Indicators", score.transform);
        indicators.GetComponent<RectTransform>().sizeDelta = new Vector2(400f, 40f);
        r.indicatorsT = indicators.transform;

        GameObject goals = Build.Ui("GoalDisplay", hud.transform);
        r.lvHudGoalDisplay = goals.AddComponent<GoalsDisplay>();
        // The goal item prefab is read from r.prefabs once, here, so a later change to
        // r.prefabs.goalItemPrefab does not reach this display.
        r.lvHudGoalDisplay.myGoalPrefab = r.prefabs.goalItemPrefab;
        r.GoalGrid = goals.GetComponent<RectTransform>();

        GameObject mascot = Build.Ui("Mascot", hud.transform, typeof(Image));
        r.mascotAnim = mascot.AddComponent<Animator>();
        // Idle and Worried loop, while Pleased plays for two seconds and then returns to Idle. The
        // triggers are the lower-case idle, worried and pleased.
        r.mascotAnim.runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("Idle", 2f, null, true).AddState("Worried", 2f, null, true).AddState("Pleased", 2f, "Idle")
            .AddTrigger("idle", "Idle").AddTrigger("worried", "Worried").AddTrigger("pleased", "Pleased");
        Build.Button("OptionsButton", hud.transform, r.optionMenu.ToggleActive);

        BoosterTray(canvasT);

        GameObject palette = Build.Inactive(Build.Ui("PaintPalette", canvasT));
        Tray(palette, Vector3.zero, new Vector3(0f, -400f, 0f));
        r.paintPalette = palette.AddComponent<PaintPalette>();
        // The palette starts inactive, and Boosters.Palette is given its PaintPalette component to
        // fill.
        Boosters.Palette(r.paintPalette);

        var affirms = new List<Affirmation>();
        // Four affirmations are built, each an inactive image plus a clip named Affirmation
        // followed by the word, for example AffirmationGreat. They are kept in this order in
        // r.affirmationsMG.affirms.
        foreach (string word in new[] { "Great", "Awesome", "Amazing", "Fantastic" })
        {
            Affirmation a = Build.Inactive(Build.Image("Affirmation" + word, canvasT, Build.Sprite("Affirmation" + word)).gameObject).AddComponent<Affirmation>();
            a.affirmationClip = Build.Clip("Affirmation" + word);
            affirms.Add(a);
        }
        r.affirmationsMG.affirms = affirms;

        // The moves object is passed on so that BlastManager can refer to it as movesLeftGO.
        WinAnimations(levels.transform, canvasT, moves);
    }

    static void BoosterTray(Transform canvasT)
    {
        GameObject tray = Build.Ui("BoosterTray", canvasT);
        Tray(tray, new Vector3(0f, -800f, 0f), new Vector3(0f, -1100f, 0f));
        r.boosterHub = tray.AddComponent<BoosterHub>();
        r.boosterHub.trayAnimation = tray.GetComponent<TrayAnimation>();
        r.boosterHints = tray.AddComponent<BoosterHints>();
        // Boosters.Tray fills the tray after BoosterHub and BoosterHints are already on it.
        Boosters.Tray(tray.transform);

        GameObject instructions = Build.Inactive(Build.Ui("BoosterInstructions", canvasT));
        Transform group = Build.Ui("InstructionsGroup", instructions.transform).transform;
        Build.Image("Icon", group);
        Build.Text("BoosterName", group);
        Build.Text("Instructions", group);
        // The icon and two texts of the instructions group are not stored in any field.
        // BoosterInstructions is given only its own object.
        r.boosterInstructions = instructions.AddComponent<BoosterInstructions>();
    }

    // the win sequence: the blast text, the fish blast, the mermaid's swim
    static void WinAnimations(Transform levelsT, Transform canvasT, GameObject moves)
    {
        GameObject blastText = Build.Inactive(Build.Ui("BlastTextAnim", canvasT));
        Build.Ui("FishBlastGroup", blastText.transform);
        // The Play state lasts two seconds. TextLanded fires at 0.4, 0.7 and 1 seconds with int
        // parameters 0, 4 and 7, and AnimationComplete fires at 2, the state's end, before it
        // returns to Idle.
        blastText.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("Idle", 1f).AddState("Play", 2f, "Idle", false,
                new AnimationEvent { time = 0.4f, functionName = "TextLanded", intParameter = 0 },
                new AnimationEvent { time = 0.7f, functionName = "TextLanded", intParameter = 4 },
                new AnimationEvent { time = 1f, functionName = "TextLanded", intParameter = 7 },
                new AnimationEvent { time = 2f, functionName = "AnimationComplete" })
            .AddTrigger("playAnimation", "Play");
        r.blastTextAnim = blastText.AddComponent<BlastTextAnim>();

        // The level-complete animation lives under Levels, outside the canvas, and starts
        // inactive. Its three-second state raises AnimationComplete at its final moment.
        GameObject complete = Build.Inactive(Build.Go("LevelCompleteAnim", levelsT));
        MermaidPuppet(complete.transform);
        Build.SpriteGo("SwimmingFish", complete.transform, r.sprites.SwordfishSwimming2x);
        complete.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("levelCompleteAnim", 3f, null, false, new AnimationEvent { time = 3f, functionName = "AnimationComplete" });
        r.levelCompleteAnim = complete.AddComponent<LevelCompleteAnim>();

        GameObject blast = Build.Go("BlastManager", levelsT, typeof(ParticleSystem));
        r.blastManager = blast.AddComponent<BlastManager>();
        r.blastManager.movesLeftGO = moves;
        r.blastManager.blastParticles = blast.GetComponent<ParticleSystem>();
        // The skip hint is an inactive text on the level canvas, held by BlastManager.
        r.blastManager.skipBlastHintGO = Build.Inactive(Build.Text("SkipBlastHint", canvasT, "Tap to skip").gameObject);
    }

    // a mermaid's puppet: the bones and sprites MermaidSkin dresses
    public static MermaidSkin MermaidPuppet(Transform parent)
    {
        // The bones nest as Hips, TorsoLower, TorsoUpper, then Head with HairBack. Each arm hangs
        // from TorsoUpper as upper arm, lower arm and hand. The innermost Bone call runs first,
        // and its return becomes the next call's parent.
        GameObject puppet = Build.Go("MermaidPuppet", parent);
        Transform hips = Bone("Hips", puppet.transform, "Hips");
        Transform torsoLower = Bone("TorsoLower", hips, "TorsoLower");
        Transform torsoUpper = Bone("TorsoUpper", torsoLower, "TorsoUpper");
        Transform head = Bone("Head", torsoUpper, "Head", "HairFront", "Eyes", "MouthContent", "MouthHappy", "MouthSad", "Brows", "BrowsSad");
        Bone("HairBack", head, "HairBack");
        Bone("HandLeft", Bone("ArmLowerLeft", Bone("ArmUpperLeft", torsoUpper, "ArmUpperLeft"), "ArmLowerLeft"), "HandLeft");
        Bone("HandRight", Bone("ArmLowerRight", Bone("ArmUpperRight", torsoUpper, "ArmUpperRight"), "ArmLowerRight"), "HandRight");
        // MermaidSkin is added to the root only after every bone exists.
        return puppet.AddComponent<MermaidSkin>();
    }

    static Transform Bone(string name, Transform parent, params string[] sprites)
    {
        Transform bone = Build.Go(name, parent).transform;
        // Each sprite child is named sprite plus its key, for example spriteHips, and starts with
        // no sprite. A bone given no keys gets no children.
        foreach (string s in sprites) Build.SpriteGo("sprite" + s, bone, null);
        return bone;
    }

    // ---- the map ----

    static void Map(Transform canvasT)
    {
        GameObject map = Build.Go("Map", null);
        r.mapGO = map;
        // MainBG is a root object that starts inactive, separate from Map.
        r.mainBGGO = Build.Inactive(Build.Go("MainBG", null));

        GameObject bg = Build.Go("MapBackground", map.transform, new Vector3(0f, 0f, 5f));
        var rends = new List<SpriteRenderer>();
        // Twenty-two tiles are built, named mapTile00 to mapTile21, each scaled 20 by 20. Their y
        // is 20 × (i - 1), so tile 0 sits at -20, tile 1 at 0 and tile 21 at 400.
        for (int i = 0; i < 22; i++)
        {
            SpriteRenderer tile = Build.SpriteGo("mapTile" + i.ToString("00"), bg.transform, null);
            tile.transform.localPosition = new Vector3(0f, 20f * (i - 1), 0f);
            tile.transform.localScale = new Vector3(20f, 20f, 1f);
            rends.Add(tile);
        }
        r.mainMapBG = bg.AddComponent<MapBackground>();
        r.mainMapBG.spriteRends = rends.ToArray();

        // the area labels ride the map on a world canvas, with the next level button under the player's area
        GameObject labels = Build.Ui("AreaLabels", map.transform, typeof(Canvas));
        // The world canvas is scaled by 0.02 and raised 14 units inside Map, so its labels move
        // with the map.
        labels.transform.localScale = Vector3.one * 0.02f;
        labels.transform.localPosition = new Vector3(0f, 14f, 0f);
        // Twenty area labels are built, named AreaLabel1 to AreaLabel20.
        for (int area = 1; area <= 20; area++)
        {
            GameObject label = Build.Ui("AreaLabel" + area, labels.transform);
            AreaLabel al = label.AddComponent<AreaLabel>();
            al.areaNameLevelsText = Build.Text("AreaNameLevelsText", label.transform);
            al.areaSubNameText = Build.Text("AreaSubNameText", label.transform);
            al.statusIconImage = Build.Image("StatusIcon", label.transform);
            al.mermaidIconImage = Build.Image("MermaidIcon", label.transform, Build.Sprite("MermaidIcon"));
        }
        r.areaLabelsMG = labels.AddComponent<AreaLabelsManager>();

        GameObject next = Build.Ui("NextLevelButton", labels.transform, typeof(Image));
        r.nextLevelButton = next.AddComponent<NextLevelButton>();
        r.nextLevelButton.numberText = Build.Text("NumberText", next.transform);
        next.AddComponent<Button>().onClick.AddListener(r.nextLevelButton.ButtonClicked);
        // The three star slots, StarSlot1 to StarSlot3, are created under the button in that
        // order.
        r.nextLevelButton.starSlots = new Transform[3];
        for (int i = 0; i < 3; i++) r.nextLevelButton.starSlots[i] = Build.Image("StarSlot" + (i + 1), next.transform, Build.Sprite("StarSlot")).transform;
        // The area labels manager receives the same button through nxLvBtn that r holds.
        r.areaLabelsMG.nxLvBtn = r.nextLevelButton;
    }

    // ---- dialogs that the scene holds ----

    static void SceneDialogs(Transform canvasT)
    {
        // Each scene dialog is parented under the DialogManager's object.
        Transform dialogsT = r.dialogMG.transform;
        r.levelGoalsDialog = Dialogs.LevelGoals(dialogsT);
        r.levelCompleteDialog = Dialogs.LevelComplete(dialogsT);
        // One builder makes both the start and the fail dialog, and only the object name differs.
        r.levelStartDialog = Dialogs.LevelStart(dialogsT, "LevelStartDialog");
        r.levelFailDialog = Dialogs.LevelStart(dialogsT, "LevelFailDialog");
        r.lvTuts = Dialogs.LevelTutorials(dialogsT);
        // BoosterTutorial is taken from the tutorials object and is null if Dialogs.LevelTutorials
        // put none there.
        r.boosterTutorial = r.lvTuts.GetComponent<BoosterTutorial>();
    }
}
