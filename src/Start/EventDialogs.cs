/*
 * Builds the objects of the two timed events in code. Dialog and Prefab each map a requested name
 * to a builder, and Dialog returns null for names it does not list. HudButton and Timer are shared
 * pieces: each event HUD button and both event dialogs carry an EventTimer text whose type picks
 * the event whose remaining time it shows. The dialog builders start from Dialogs.DialogPrefab,
 * which hands back the panel transform. They parent all content to that panel, add the dialog
 * component and fill its fields with the built children.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The timed events' dialogs and HUD buttons: Fish Piper and the Starfish Tourney.
public static class EventDialogs
{
    /// <summary>
    /// A name not listed returns null, so the caller gets nothing rather than a wrong dialog. The
    /// info dialog takes the requested name itself as its object name.
    /// </summary>
    public static GameObject Dialog(string name)
    {
        switch (name)
        {
            case "FishPiperInfoDialog": return FishPiperInfo();
            case "StarfishTourneyDialog": return StarfishTourney();
            case "StarfishTourneyNameDialog": return StarfishTourneyName();
            case "StarfishTourneyInfoDialog": return Dialogs.Info(name, "Starfish Tourney", "Earn stars on new levels to climb the weekly leaderboard. The top ten win prizes!");
            default: return null;
        }
    }

    // the PrefabRefs fields of the events: their HUD buttons and the leaderboard row
    public static GameObject Prefab(string field)
    {
        // Any field other than the two HUD buttons falls through to the leaderboard row, built
        // under Build.PrefabHolder() as a template. An unknown field therefore also gets a row and
        // never null.
        switch (field)
        {
            case "fishPiperHudButton": return FishPiperHudButton();
            case "starfishTourneyHudButton": return HudButton("StarfishTourneyHudButton", EventsManager.EventType.StarfishTourney);
            default: return Row("StarfishTourneyLeaderRow", Build.PrefabHolder()).gameObject;
        }
    }

    // a map HUD button (its click is wired by EventManager.TryAddHudButton) with the time left of its event
    static GameObject HudButton(string name, EventsManager.EventType type)
    {
        GameObject go = Build.UiPrefab(name, typeof(Image), typeof(Button));
        // The button's sprite is looked up under the same name as the object, for example
        // FishPiperHudButton.
        go.GetComponent<Image>().sprite = Build.Sprite(name);
        Timer(go.transform, type);
        return go;
    }

    static EventTimer Timer(Transform parent, EventsManager.EventType type)
    {
        // The timer is a text child of parent, and its type field selects which event's remaining
        // time it shows.
        EventTimer timer = Build.Text("TimerText", parent).gameObject.AddComponent<EventTimer>();
        timer.type = type;
        return timer;
    }

    // ---- Fish Piper ----

    // with the pipes earned, shown while there are any
    static GameObject FishPiperHudButton()
    {
        GameObject go = HudButton("FishPiperHudButton", EventsManager.EventType.FishPiper);
        Build.Image("PipesIcon", go.transform).gameObject.AddComponent<FishPiperIcon>();
        return go;
    }

    static GameObject FishPiperInfo()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("FishPiperInfoDialog", out panelT);
        var dialog = go.AddComponent<FishPiperInfoDialog>();
        Build.Text("Title", panelT, "Fish Piper");
        Timer(panelT, EventsManager.EventType.FishPiper);
        // The dialog gets exactly three rows, and row i builds its text from i + 1. For i = 0 that
        // gives "Pipe 1: 1 swordfish and 1 puffer at the start".
        dialog.rowPanelImages = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            dialog.rowPanelImages[i] = Build.Image("Row" + (i + 1), panelT);
            Build.Text("Text", dialog.rowPanelImages[i].transform, "Pipe " + (i + 1) + ": " + (i + 1) + " swordfish and " + (i + 1) + " puffer at the start");
        }
        dialog.progressSlider = Build.Ui("ProgressSlider", panelT).AddComponent<Slider>();
        dialog.progressArrowGO = Build.Image("ProgressArrow", panelT, Build.Sprite("ProgressArrow")).gameObject;
        // Hide comes from the DialogAnims that Dialogs.DialogPrefab must already have put on go.
        // Without it, GetComponent returns null and binding Hide fails here.
        Build.Button("OkayButton", panelT, go.GetComponent<DialogAnims>().Hide, "Okay");
        return go;
    }

    // ---- Starfish Tourney ----

    static TourneyLeaderboardRow Row(string name, Transform parent)
    {
        TourneyLeaderboardRow row = Build.Ui(name, parent).AddComponent<TourneyLeaderboardRow>();
        row.playerRankText = Build.Text("RankText", row.transform);
        row.playerNameText = Build.Text("NameText", row.transform);
        row.playerLevelText = Build.Text("LevelText", row.transform);
        row.playerScoreText = Build.Text("ScoreText", row.transform);
        row.topRewardGO = Build.Image("TopReward", row.transform, Build.Sprite("CurrencyIcon")).gameObject;
        // The coins text is a child of the top reward image, so turning topRewardGO off hides the
        // coins amount with it.
        row.coinsRewardText = Build.Text("CoinsText", row.topRewardGO.transform);
        row.fishRewardGO = Build.Image("FishReward", row.transform, Build.Sprite("Narwhal")).gameObject;
        return row;
    }

    static GameObject StarfishTourney()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("StarfishTourneyDialog", out panelT);
        var dialog = go.AddComponent<StarfishTourneyDialog>();
        Build.Text("Title", panelT, "Starfish Tourney");
        dialog.statusText = Build.Text("StatusText", panelT);
        dialog.eventTimerGO = Timer(panelT, EventsManager.EventType.StarfishTourney).gameObject;
        // contentT is the Content object nested inside Leaderboard, not Leaderboard itself.
        dialog.contentT = Build.Ui("Content", Build.Ui("Leaderboard", panelT).transform).transform;
        Row("PlayerTourneyLeaderboardRow", panelT);
        // ClaimPrize binds to the dialog component added above. The button's label text is created
        // empty and kept in claimButtonText.
        Button claim = Build.Button("ClaimButton", panelT, dialog.ClaimPrize);
        dialog.claimButtonGO = claim.gameObject;
        dialog.claimButtonText = Build.Text("Text", claim.transform);
        Build.Button("CloseButton", panelT, go.GetComponent<DialogAnims>().Hide, "X");
        return go;
    }

    static GameObject StarfishTourneyName()
    {
        Transform panelT;
        GameObject go = Dialogs.DialogPrefab("StarfishTourneyNameDialog", out panelT);
        var dialog = go.AddComponent<StarfishTourneyNameDialog>();
        dialog.instructionsText = Build.Text("InstructionsText", panelT, "Enter your name for the tourney.");
        // The TMP input field sits on a UI object that already carries an Image.
        dialog.inputFieldName = Build.Ui("NameInput", panelT, typeof(Image)).AddComponent<TMP_InputField>();
        Build.Button("SubmitButton", panelT, dialog.SubmitButtonPressed, "Submit");
        return go;
    }
}
