/*
 * Builds every dialog as GameObjects in code: the five that live in the scene under a given
 * parent, and the prefabs returned by name under Build's inactive prefab holder. Each starts from
 * Dialog, which makes an inactive root with DialogAnims and a Panel image. Named children are then
 * added, and buttons are wired to the dialog component's methods. Prefab passes names it does not
 * handle to the booster, shop and event builders in turn. Booster toggles read GlobalRefs sprites,
 * so a GlobalRefs must be findable before they are built.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The dialogs: those the scene holds (level goals, complete, start, fail, tutorials) and the
// prefabs that DialogManager loads from Resources "Dialogs/<name>". Each is a DialogAnims object
// with its "Panel", the children its code looks up and its buttons wired to its methods.
public static class Dialogs
{
    /// <summary>
    /// Resolved again on every access through Util.GlobalRefs, which caches the lookup.
    /// </summary>
    static GlobalRefs R { get { return Util.GlobalRefs(); } }

    // a dialog: off until shown, with its panel
    public static GameObject Dialog(string name, Transform parent, out Transform panelT, params Type[] components)
    {
        // The root is inactive from the start, so components added here or later don't run Awake
        // until it is activated, by which time all children exist.
        GameObject go = Build.Inactive(Build.Ui(name, parent, typeof(DialogAnims)));
        foreach (Type t in components) go.AddComponent(t);
        // The panel is the root's first child. Callers hang content on panelT, while a few pieces,
        // such as tutorial arrows, go on the root.
        panelT = Build.Ui("Panel", go.transform, typeof(Image)).transform;
        return go;
    }

    static GameObject Stars(Transform parent)
    {
        GameObject stars = Build.Ui("Stars", parent);
        // Each of the three images EmptyStar1..3 holds a Star child with a shake animation.
        // StarsDisplay is added only after the stars exist.
        for (int i = 1; i <= 3; i++)
        {
            Transform empty = Build.Image("EmptyStar" + i, stars.transform, Build.Sprite("EmptyStar")).transform;
            Build.Image("Star", empty, Build.Sprite("Star")).gameObject.AddComponent<BumpShakeAnimation>();
        }
        stars.AddComponent<StarsDisplay>();
        return stars;
    }

    static GoalsDisplay Goals(string name, Transform parent)
    {
        GoalsDisplay goals = Build.Ui(name, parent).AddComponent<GoalsDisplay>();
        // Each goals display gets its own GoalItem prefab from Tiles.
        goals.myGoalPrefab = Tiles.GoalItem("GoalItem");
        return goals;
    }

    // ---- in the scene ----

    public static LevelGoalsDialog LevelGoals(Transform parent)
    {
        Transform panelT;
        GameObject go = Dialog("LevelGoalsDialog", parent, out panelT, typeof(LevelGoalsDialog));
        Build.Text("Title", panelT, "Goals");
        Goals("Goals", panelT);
        return go.GetComponent<LevelGoalsDialog>();
    }

    public static LevelCompleteDialog LevelComplete(Transform parent)
    {
        Transform panelT;
        // No component is passed here, so LevelCompleteDialog is added below and its fields are
        // assigned directly.
        GameObject go = Dialog("LevelCompleteDialog", parent, out panelT);
        var dialog = go.AddComponent<LevelCompleteDialog>();
        dialog.levelNumberText = Build.Text("LevelNumberText", panelT);
        dialog.scoreText = Build.Text("ScoreText", panelT);
        Stars(panelT);
        dialog.goalsT = Goals("Goals", panelT).transform;
        // The completion items reuse the goals display's GoalItem prefab rather than a second one.
        dialog.goalCompleteItemPrefab = dialog.goalsT.GetComponent<GoalsDisplay>().myGoalPrefab;
        Build.Button("ContinueButton", panelT, dialog.Continue, "Continue");
        return dialog;
    }

    public static LevelStartDialog LevelStart(Transform parent, string name)
    {
        Transform panelT;
        // The name is a parameter, so more than one start dialog can be built under different
        // names.
        GameObject go = Dialog(name, parent, out panelT);
        var dialog = go.AddComponent<LevelStartDialog>();
        dialog.levelNumberText = Build.Text("LevelNumberText", panelT);
        Stars(panelT);
        GameObject boosters = Build.Ui("PreLevelBoosters", panelT);
        // Three pre-level toggles are built without extra components; PreLevelBoosterButtons is
        // added after them.
        foreach (string toggle in new[] { "ToggleSwordfish", "TogglePuffer", "ToggleOctopus" }) BoosterToggle(toggle, boosters.transform);
        boosters.AddComponent<PreLevelBoosterButtons>();
        Build.Button("PlayButton", panelT, dialog.Play, "Play");
        Build.Button("CloseButton", panelT, dialog.CloseDialog, "X");
        return dialog;
    }

    // a booster's toggle: its count, check mark, lock and icon; toggling it calls Toggled
    public static BoosterToggle BoosterToggle(string name, Transform parent, params Type[] components)
    {
        Toggle toggle = Build.Toggle(name, parent);
        GameObject go = toggle.gameObject;
        Build.Image("Icon", go.transform, Build.Sprite(name + "Icon"));
        Build.Text("CountText", go.transform);
        // Reads R.sprites, so this throws if no GlobalRefs can be found.
        Build.Inactive(Build.Image("CheckMark", go.transform, R.sprites.CheckmarkIcon).gameObject);
        Build.Inactive(Build.Image("LockIcon", go.transform, R.sprites.LockIcon).gameObject);
        go.AddComponent<ToggleDimmer>();
        go.AddComponent<Glowable>();
        foreach (Type t in components) go.AddComponent(t);
        BoosterToggle bt = go.AddComponent<BoosterToggle>();
        // The new toggle state is ignored: every change, on or off, calls Toggled on the captured
        // component.
        toggle.onValueChanged.AddListener(on => bt.Toggled());
        return bt;
    }

    public static LevelTutorials LevelTutorials(Transform parent)
    {
        Transform panelT;
        // All three tutorial components share one dialog root.
        GameObject go = Dialog("LevelTutorials", parent, out panelT, typeof(ShellTutorial), typeof(FishTutorial), typeof(BoosterTutorial));
        var tuts = go.AddComponent<LevelTutorials>();
        // Starts as an empty list, not null.
        tuts.tilesToLift = new List<GameObject>();
        Transform main = Build.Image("MainImage", panelT).transform;
        Build.Text("TutorialText", main);
        Build.Button("ContinueButton", panelT, tuts.TryCompleteTutorial, "Continue");
        Build.Ui("ButtonPanelMask", panelT);
        // The fish, arrow and hand are children of the root rather than the panel, and all start
        // inactive.
        GameObject fish = Build.Inactive(Build.Image("TutorialFish", go.transform, Build.Sprite("TutorialFish")).gameObject);
        // The controller gets four named states and two triggers, Enter and Exit, each paired with
        // a state by AddTrigger.
        fish.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController()
            .AddState("tutorialFishWaiting", 1f, null, true).AddState("tutorialFishEnter", 0.5f, "tutorialFishIdle")
            .AddState("tutorialFishIdle", 1f, null, true).AddState("tutorialFishExit", 0.5f, "tutorialFishWaiting")
            .AddTrigger("Enter", "tutorialFishEnter").AddTrigger("Exit", "tutorialFishExit");
        Build.Inactive(Build.Image("TutorialArrow", go.transform, Build.Sprite("TutorialArrow")).gameObject);
        Build.Inactive(Build.Image("TutorialHand", go.transform, Build.Sprite("TutorialHand")).gameObject);
        return tuts;
    }

    // ---- Resources "Dialogs/<name>" ----

    public static GameObject Prefab(string name)
    {
        switch (name)
        {
            case "ContinueDialog": return Continue();
            case "GenericMessageDialog": return GenericMessage();
            case "GlobalTutorialDialog": return GlobalTutorial();
            case "QuitLevelDialog": return QuitLevel();
            case "AreaUnlockedDialog": return AreaUnlocked();
            // Unknown names go to Boosters, then ShopAndRewards, then EventDialogs. The first
            // non-null result wins, and null comes back if none of them handles the name.
            default: return Boosters.Dialog(name) ?? ShopAndRewards.Dialog(name) ?? EventDialogs.Dialog(name);
        }
    }

    // a dialog prefab: DialogManager instantiates it under itself
    public static GameObject DialogPrefab(string name, out Transform panelT, params Type[] components)
    {
        // Built under the inactive prefab holder instead of a scene parent.
        return Dialog(name, Build.PrefabHolder(), out panelT, components);
    }

    static GameObject Continue()
    {
        Transform panelT;
        GameObject go = DialogPrefab("ContinueDialog", out panelT);
        var dialog = go.AddComponent<ContinueDialog>();
        // ContinueDialog's fields are written by name through Build.Set. Each name must match its
        // field exactly, or Set throws.
        Build.Set(dialog, "Inset", Build.Text("Inset", panelT, "Out of moves! Get 5 more?").gameObject);
        // The countdown and pipe-warning texts start hidden, leaving the out-of-moves text as the
        // visible one.
        Build.Set(dialog, "CountdownInset", Build.Inactive(Build.Text("CountdownInset", panelT, "A countdown shell ran out! Get 5 more?").gameObject));
        Build.Set(dialog, "InsetPipeWarning", Build.Inactive(Build.Text("InsetPipeWarning", panelT, "Quitting will break your pipes!").gameObject));
        Button continueButton = Build.Button("ContinueButton", panelT, dialog.ContinueButtonPressed);
        // The continue button has no label of its own; its CostText child carries the text.
        Build.Set(dialog, "costText", Build.Text("CostText", continueButton.transform));
        Build.Set(dialog, "videoContinueButton", Build.Button("VideoContinueButton", panelT, dialog.VideoContinueButtonPressed, "Watch a video").gameObject);
        Build.Button("QuitButton", panelT, dialog.QuitButtonPressed, "Quit");
        return go;
    }

    // a dialog that only tells something: its title, its text and Okay
    public static GameObject Info(string name, string title, string body)
    {
        // Adds no dialog component; only DialogAnims.Hide is wired, to the Okay button.
        Transform panelT;
        GameObject go = DialogPrefab(name, out panelT);
        Build.Text("Title", panelT, title);
        Build.Text("BodyText", panelT, body);
        Build.Button("OkayButton", panelT, go.GetComponent<DialogAnims>().Hide, "Okay");
        return go;
    }

    static GameObject GenericMessage()
    {
        Transform panelT;
        GameObject go = DialogPrefab("GenericMessageDialog", out panelT, typeof(GenericMessageDialog));
        // The title and body start empty.
        Build.Text("TitleText", panelT);
        Build.Text("BodyText", panelT);
        Build.Button("OkayButton", panelT, go.GetComponent<DialogAnims>().Hide, "Okay");
        return go;
    }

    static GameObject GlobalTutorial()
    {
        Transform panelT;
        GameObject go = DialogPrefab("GlobalTutorialDialog", out panelT, typeof(GlobalTutorialDialog));
        Build.Text("BodyText", panelT);
        Build.Button("Button", panelT, go.GetComponent<DialogAnims>().Hide, "Continue");
        // The arrow sits on the root, not the panel, and starts hidden.
        Build.Inactive(Build.Image("TutorialArrow", go.transform, Build.Sprite("TutorialArrow")).gameObject);
        return go;
    }

    static GameObject QuitLevel()
    {
        Transform panelT;
        GameObject go = DialogPrefab("QuitLevelDialog", out panelT);
        var dialog = go.AddComponent<QuitLevelDialog>();
        // QuitLevelDialog's fields are assigned directly, unlike ContinueDialog's, which go
        // through Build.Set.
        dialog.insetStandard = Build.Text("InsetStandard", panelT, "Quit the level? You will lose a life.").gameObject;
        dialog.insetPipeWarning = Build.Inactive(Build.Text("InsetPipeWarning", panelT, "Quitting will break your pipes!").gameObject);
        Build.Button("PlayOnButton", panelT, dialog.PlayOnButtonPressed, "Play On");
        Build.Button("QuitButton", panelT, dialog.QuitButtonPressed, "Quit");
        return go;
    }

    static GameObject AreaUnlocked()
    {
        Transform panelT;
        GameObject go = DialogPrefab("AreaUnlockedDialog", out panelT);
        var dialog = go.AddComponent<AreaUnlockedDialog>();
        Build.Text("Title", panelT, "New Area Unlocked!");
        dialog.areaNameText = Build.Text("AreaNameText", panelT);
        dialog.areaImage = Build.Image("AreaImage", panelT);
        // The close button's label is Continue.
        Build.Button("CloseButton", panelT, dialog.CloseDialog, "Continue");
        return go;
    }
}
