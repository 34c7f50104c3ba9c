/*
 * Data types for level goals. GoalType describes a goal's icon, color, name, description, tutorial
 * position and whether it is fishable. GoalItemType pairs a GoalType with a remaining count and
 * drop settings, along with UI objects that are assigned elsewhere. Each constructor sets only
 * some fields, and the rest keep their defaults of 0, false or null.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class GoalItemType
{
    /// <summary>
    /// Copies the goal data, but the copy shares the same GoalType object rather than a duplicate.
    /// </summary>
    public GoalItemType(GoalItemType gitToCopy)
    {
        goalType = gitToCopy.goalType;
        numLeft = gitToCopy.numLeft;
        DropWhenOffBoard = gitToCopy.DropWhenOffBoard;
        ChanceToDrop = gitToCopy.ChanceToDrop;

        // UI references are cleared so the copy is not tied to the original's on-screen objects.
        remainingText = null;
        goalGO = null;
        goalNumberGO = null;
        goalCheckGO = null;
        goalXGO = null;
    }

    public GoalItemType(GoalType newGoalType, int newNumLeft)
    {
        goalType = newGoalType;
        numLeft = newNumLeft;
    }

    public GoalItemType(GoalType newGoalType, int newNumLeft, bool dropWhenNone)
    {
        goalType = newGoalType;
        numLeft = newNumLeft;
        DropWhenOffBoard = dropWhenNone;
    }

    /// <summary>
    /// In this drop-chance form numLeft stays 0 and DropWhenOffBoard stays false.
    /// </summary>
    public GoalItemType(GoalType newGoalType, float chanceToDrop)
    {
        goalType = newGoalType;
        ChanceToDrop = chanceToDrop;
    }

    public GoalType goalType; // Eg, sprite, and color
    public int numLeft; 

    public bool DropWhenOffBoard { get; set; }
    public float ChanceToDrop { get; set; }

    // Various GameObjects to this goal
    // set in GoalsManager
    public TextMeshProUGUI remainingText;
    public GameObject goalGO;
    public GameObject goalNumberGO;
    public GameObject goalCheckGO;
    public GameObject goalXGO;
}

[System.Serializable] // 20 when added
public class GoalType
{
    // For colors
    public GoalType(Sprite newIconSprite, ColorType newColor, string goalName = "", bool fishable = true)
    {
        // The color form leaves Description null and TutorialPos at Vector3.zero.
        iconSprite = newIconSprite;
        color = newColor;
        GoalName = goalName;
        Fishable = fishable;
    }

    // For non-colors, like submarine
    public GoalType(Sprite newIconSprite, Vector3 tutorialPos, string goalName = "", string description = "", bool fishable = true)
    {
        // color is not set here and keeps the default ColorType value.
        iconSprite = newIconSprite;
        GoalName = goalName;
        Description = description;
        TutorialPos = tutorialPos;
        Fishable = fishable; // this is important to prevent the collection tutorial from showing at the wrong time
    }

    public ColorType color;
    public Sprite iconSprite;

    public string GoalName { get; set; }

    public string Description { get; set; }

    public Vector3 TutorialPos { get; set; }

    public bool Fishable { get; set; }
}
