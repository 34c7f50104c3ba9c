/*
 * Builds the shop, lives and reward dialogs by name. Dialog sends each name to one builder and
 * returns null for any other name. Each builder gets a root and its panel from
 * Dialogs.DialogPrefab and adds the dialog's own component first. It then builds the panel's
 * texts, images and buttons, hands the component the pieces it drives, and binds button taps to
 * that component's methods. Every call builds a fresh object tree; nothing is cached here.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The dialogs of lives, coins, the shop, the holiday sale and the rewards: "Dialogs/BuyLivesDialog",
// "ShopDialog" (with its pack item prefabs), "HolidaySaleDialog", "PrizeWheelDialog" (opened by the
// map's PrizeWheelButton), "LvRewardsClaimDialog", "StarRewardsClaimDialog", "RewardsInfoDialog",
// "StarRewardsInfoDialog" and "ArrowForceButtonDialog".
public static class ShopAndRewards
{
    public static GameObject Dialog(string name)
    {
        switch (name)
        {
            case "BuyLivesDialog": return BuyLives();
            case "ShopDialog": return Shop();
            case "HolidaySaleDialog": return HolidaySale();
            case "PrizeWheelDialog": return PrizeWheel();
            // Both claim dialogs share one builder; only the prefab name and the title text
            // differ.
            case "LvRewardsClaimDialog": return RewardsClaim(name, "Level Up Rewards");
            case "StarRewardsClaimDialog": return RewardsClaim(name, "Star Rewards");
            case "RewardsInfoDialog": return RewardsInfo();
            // Star rewards info needs no component of its own: the shared Dialogs.Info builder
            // takes a fixed title and text.
            case "StarRewardsInfoDialog": return Dialogs.Info(name, "Star Rewards", "Earn stars on new levels: every 20 stars open a chest of prizes!");
            case "ArrowForceButtonDialog": return ArrowForceButton();
            default: return null;
        }
    }

    /// <summary>
    /// The dialog root must already carry a DialogAnims, because its Hide becomes the button's tap
    /// action.
    /// </summary>
    static Button CloseButton(GameObject dialog, Transform panelT)
    {
        return Build.Button("CloseButton", panelT, dialog.GetComponent<DialogAnims>().Hide, "X");
    }

    // ---- lives and coins ----

    static GameObject BuyLives()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("BuyLivesDialog", out panelT);
        // The component is added before the buttons are built, because the buttons bind to this
        // instance's methods.
        var dialog = go.AddComponent<LivesDialog>();
        Build.Text("Title", panelT, "Lives");
        // TextBox sits inside Inset. The label text is fixed, while TimerText is made without any
        // text.
        Transform textBoxT = Build.Ui("TextBox", Build.Ui("Inset", panelT).transform).transform;
        Build.Text("Label", textBoxT, "Next life in");
        Build.Text("TimerText", textBoxT);
        Transform buttonsT = Build.Ui("Buttons", panelT).transform;
        Build.Button("RefillButton", buttonsT, dialog.TryBuyFullLives, "Refill: 25 coins");
        Build.Button("VideoButton", buttonsT, dialog.TryWatchVideo, "Watch a video");
        // This dialog closes through LivesDialog.HideDialog rather than the CloseButton helper, so
        // it needs no DialogAnims lookup.
        Build.Button("CloseButton", panelT, dialog.HideDialog, "X");
        return go;
    }

    static GameObject Shop()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("ShopDialog", out panelT);
        var shop = go.AddComponent<ShopDialog>();
        Build.Text("Title", panelT, "Shop");
        // Content is the parent the shop gets for its items. The two item prefabs below are built
        // once here and stored on the shop.
        shop.contentT = Build.Ui("Content", panelT).transform;
        shop.fishPackagePrefab = FishPackage();
        shop.basicCoinsPackagePrefab = PackageItem<BasicCoinsPackageItem>("BasicCoinsPackageItem").gameObject;
        Build.Button("CloseButton", panelT, shop.CloseDialog, "X");
        return go;
    }

    // a pack of the shop: the whole item and its price take taps
    static T PackageItem<T>(string name) where T : Component
    {
        // The root carries an Image, and the Button added below sits on that same root, so a tap
        // anywhere on the item reaches wholePackageButton.
        GameObject go = Build.UiPrefab(name, typeof(Image));
        T item = go.AddComponent<T>();
        Build.Set(item, "wholePackageButton", go.AddComponent<Button>());
        Build.Image("CoinsIcon", go.transform, Build.Sprite("CurrencyIcon"));
        Build.Set(item, "coinsText", Build.Text("CoinsText", go.transform));
        // The cost button gets no tap action here. It is only handed to the item, with CostText as
        // its label.
        Button cost = Build.Button("CostButton", go.transform, null);
        Build.Set(item, "costButton", cost);
        Build.Set(item, "costText", Build.Text("CostText", cost.transform));
        return item;
    }

    static GameObject FishPackage()
    {
        var item = PackageItem<FishPackageItem>("FishPackageItem");
        Transform t = item.transform;
        // The root Image that PackageItem built also serves as the main panel image.
        item.mainPanelImage = item.GetComponent<Image>();
        item.titleText = Build.Text("TitleText", t);
        item.promoImage = Build.Image("PromoImage", t);
        // The order of this array sets the indexes of fishTexts: 0 is the Swordfish count, 1
        // Puffer and 2 Octopus. Each count text sits on the image named after its fish, which
        // shows the sprite of that name plus Icon.
        string[] fish = { "Swordfish", "Puffer", "Octopus" };
        item.fishTexts = new TextMeshProUGUI[fish.Length];
        for (int i = 0; i < fish.Length; i++) item.fishTexts[i] = Build.Text("CountText", Build.Image(fish[i], t, Build.Sprite(fish[i] + "Icon")).transform);
        item.unlimitedEnergyGO = Build.Image("UnlimitedEnergy", t, Build.Sprite("LivesIcon")).gameObject;
        item.unlimitedHoursText = Build.Text("HoursText", item.unlimitedEnergyGO.transform);
        return item.gameObject;
    }

    static GameObject HolidaySale()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("HolidaySaleDialog", out panelT);
        var dialog = go.AddComponent<HolidaySaleDialog>();
        // Hands the dialog the panel's own Image component, which is found on the panel rather
        // than built here.
        dialog.mainColoredPanelI = panelT.GetComponent<Image>();
        dialog.titleText = Build.Text("TitleText", panelT);
        Build.Text("OfferText", panelT, "500 coins and 6 hours of unlimited lives!");
        Build.Button("BuyButton", panelT, dialog.TryPurchaseHolidayPack, "Buy");
        CloseButton(go, panelT);
        return go;
    }

    // ---- rewards ----

    // the wheel turns on its centre under the torque the dialog applies; the flipper rests upright; the
    // prize icon shows when presented
    static GameObject PrizeWheel()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("PrizeWheelDialog", out panelT);
        var dialog = go.AddComponent<PrizeWheelDialog>();
        // With zero gravity the wheel doesn't fall, and frozen position leaves rotation as its
        // only motion, so applied torque can only spin it. The angular drag of 0.5 makes a spin
        // slow down over time.
        var wheel = Build.Image("Wheel", panelT, Build.Sprite("PrizeWheel")).gameObject.AddComponent<Rigidbody2D>();
        wheel.gravityScale = 0f;
        wheel.angularDrag = 0.5f;
        wheel.constraints = RigidbodyConstraints2D.FreezePosition;
        // A kinematic body isn't moved by forces or collisions, so the flipper keeps its pose.
        Build.Image("Flipper", panelT, Build.Sprite("PrizeWheelFlipper")).gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        // The chained line above ends in a property set and keeps no reference to the flipper, so
        // the flipper is found again by name to add PrizeFlipper.
        panelT.Find("Flipper").gameObject.AddComponent<PrizeFlipper>();
        var lights = Build.Ui("Lights", panelT).AddComponent<PrizeLightsController>();
        // There are eight light images, and every one starts with the off sprite.
        lights.lightImages = new Image[8];
        for (int i = 0; i < 8; i++) lights.lightImages[i] = Build.Image("Light", lights.transform, Build.Sprite("PrizeLightOff"));
        // The icon group is built inactive with a CanvasGroup.
        GameObject icon = Build.Inactive(Build.Ui("PrizeIconGroup", panelT, typeof(CanvasGroup)));
        Build.Image("PrizeIcon", icon.transform);
        icon.AddComponent<PrizeIconAnim>();
        Build.Text("SpentText", Build.Ui("SpentTextGroup", panelT).transform, "Come back tomorrow for another spin!");
        // The main button gets no action here, and only an empty label text is built for it.
        Build.Text("ButtonText", Build.Button("Button", panelT, null).transform);
        Build.Button("CloseButton", panelT, dialog.HideDialog, "X");
        return go;
    }

    // three cards: coins and two prizes; the action button opens (the reveal animation), then claims
    static GameObject RewardsClaim(string name, string title)
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab(name, out panelT);
        var dialog = go.AddComponent<RewardsClaimDialog>();
        Build.Text("Title", panelT, title);
        // Each of the three cards gets one icon, one amount text and one particle burst. Only the
        // second and third cards get a pre-level indicator, so that array has two slots.
        dialog.iconImages = new Image[3];
        dialog.prizeAmountTexts = new TextMeshProUGUI[3];
        dialog.particleSystems = new ParticleSystem[3];
        dialog.boostPreLevelIndicators = new GameObject[2];
        for (int i = 0; i < 3; i++)
        {
            Transform cardT = Build.Image("Card" + (i + 1), panelT, Build.Sprite("PrizeCard")).transform;
            dialog.iconImages[i] = Build.Image("Icon", cardT);
            dialog.prizeAmountTexts[i] = Build.Text("AmountText", cardT);
            dialog.particleSystems[i] = Build.Go("Burst", cardT).AddComponent<ParticleSystem>();
            // Card i stores its indicator at index i-1, so Card2 goes to index 0 and Card3 to
            // index 1.
            if (i > 0) dialog.boostPreLevelIndicators[i - 1] = Build.Image("PreLevelIndicator", cardT, Build.Sprite("PreLevelIndicator")).gameObject;
        }
        dialog.buttonText = Build.Text("ButtonText", Build.Button("ActionButton", panelT, dialog.ActionButtonClicked).transform);
        // Reveal runs for 2 seconds and then moves on to Revealed, and the Reveal trigger starts
        // it. Each event names a method to call at its time into the clip. The three bursts fire
        // 0.3 seconds apart, at 0.8, 1.1 and 1.4.
        go.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("Closed", 1f, null, true)
            .AddState("Reveal", 2f, "Revealed", false, Event(0.1f, "PlayCrankSound"), Event(0.5f, "PlayBarnacleOpenSound"),
                Event(0.8f, "PlayBurst1"), Event(1.1f, "PlayBurst2"), Event(1.4f, "PlayBurst3"), Event(1.6f, "PlayBounceSound"))
            .AddState("Revealed", 1f, null, true)
            .AddTrigger("Reveal", "Reveal");
        return go;
    }

    static AnimationEvent Event(float time, string function)
    {
        return new AnimationEvent { time = time, functionName = function };
    }

    static GameObject RewardsInfo()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("RewardsInfoDialog", out panelT);
        var dialog = go.AddComponent<RewardsInfoDialog>();
        dialog.levelUpIconGO = Build.Image("LevelUpIcon", panelT, Build.Sprite("LvUpPrize3")).gameObject;
        dialog.starIconGO = Build.Image("StarIcon", panelT, Build.Sprite("StarRewardsIcon")).gameObject;
        dialog.titleText = Build.Text("TitleText", panelT);
        dialog.descriptionText = Build.Text("DescriptionText", panelT);
        CloseButton(go, panelT);
        return go;
    }

    // an arrow that the code hangs on a map button; it is up as soon as it is made
    static GameObject ArrowForceButton()
    {
        Transform panelT;
        // ArrowForceButtonDialog is passed straight to DialogPrefab instead of being added
        // afterwards, and no references are set on it.
        GameObject go = Dialogs.DialogPrefab("ArrowForceButtonDialog", out panelT, typeof(ArrowForceButtonDialog));
        Build.Image("Arrow", panelT, Build.Sprite("TutorialArrow"));
        // The root is set active here, so the arrow shows as soon as it is made.
        go.SetActive(true);
        return go;
    }
}
