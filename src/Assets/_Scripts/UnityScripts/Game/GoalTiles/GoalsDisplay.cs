/*
 * Builds and refreshes a row of goal icons that mirrors the goal manager's goal list.
 * ShowCurrentGoals runs the steps in a fixed order. It loads refs, copies every goal whose numLeft
 * is not -1, and removes old item objects. It then instantiates the prefab once per copied goal
 * and wires each instance's named children. Finally it updates the counts, X marks and checks.
 * UpdateGoalStatus pairs the manager's entries with the local copies by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GoalsDisplay : MonoBehaviour
{
    GlobalRefs r;
    [Header("Set Large or normal Goal Item Prefab")]
    public GameObject myGoalPrefab;
    [System.NonSerialized]
    public List<GoalItemType> goalItems = new List<GoalItemType>();

    /// <summary>
    /// Lazy and idempotent: refs are fetched only on the first call. The missing-prefab warning
    /// appears only in debug builds.
    /// </summary>
    public void SetRefs()
    {
        if (!r)
        {
            r = Util.GlobalRefs();
            if (myGoalPrefab == null && Debug.isDebugBuild) Debug.LogWarning("Set Goal Prefab on " + gameObject.name);
        }
    }

    public void ShowCurrentGoals(bool showXs)
    {
        SetRefs();
        GeneratePersonalGoalItemsList();
        ClearExistingItems();
        CreateAndConnectGoalItemObjects();
        UpdateGoalStatus(showXs);
    }

    /// <summary>
    /// Removes only children whose names contain "GoalItem". Destroy takes effect at the end of the
    /// frame, so the new items coexist with the old ones until then.
    /// </summary>
    void ClearExistingItems()
    {
        foreach (Transform child in transform)
        {
            if (child.name.Contains("GoalItem")) Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Entries with numLeft -1 are left out. Each kept entry is built with the GoalItemType(g)
    /// constructor, so the GameObject references set later are stored on the local entries.
    /// </summary>
    void GeneratePersonalGoalItemsList()
    {
        goalItems.Clear();

        foreach (GoalItemType g in r.goalMG.goalItems)
        {
            if (g.numLeft != -1)
            {
                GoalItemType newG = new GoalItemType(g);
                goalItems.Add(newG);
            }
        }
    }

    /// <summary>
    /// The prefab must have children named GoalIcon, GoalNumberText, GoalCheck and GoalX; if Find
    /// returns null, the chained call after it throws.
    /// </summary>
    void CreateAndConnectGoalItemObjects()
    {
        for (int i = 0; i < goalItems.Count; i++)
        {
            goalItems[i].goalGO = Instantiate(myGoalPrefab, transform, false);

            Image icon = goalItems[i].goalGO.transform.Find("GoalIcon").GetComponent<Image>();
            icon.sprite = goalItems[i].goalType.iconSprite;

            goalItems[i].goalNumberGO = goalItems[i].goalGO.transform.Find("GoalNumberText").gameObject;
            goalItems[i].goalCheckGO = goalItems[i].goalGO.transform.Find("GoalCheck").gameObject;
            goalItems[i].goalXGO = goalItems[i].goalGO.transform.Find("GoalX").gameObject;

            goalItems[i].remainingText = goalItems[i].goalNumberGO.GetComponent<TextMeshProUGUI>();

        }
    }

    /// <summary>
    /// For example, numLeft 3 with showXs false shows the number and hides the X and the check.
    /// numLeft 0 shows only the check. The chime plays only on the object named "GoalDisplay", and
    /// only when the check was still inactive, so it sounds once, as the count reaches zero.
    /// </summary>
    public void UpdateGoalStatus(bool showXs)
    {
        for (int i = 0; i < r.goalMG.goalItems.Count; i++)
        {
            int numLeft = r.goalMG.goalItems[i].numLeft;

            if (gameObject.name == "GoalDisplay" && !goalItems[i].goalCheckGO.activeSelf && numLeft == 0) r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.GoalAchievedChimes, 0.9f, 0, 1, false, 2);

            goalItems[i].remainingText.text = numLeft.ToString();
            goalItems[i].goalNumberGO.SetActive(!showXs && numLeft > 0);
            goalItems[i].goalXGO.SetActive(showXs && numLeft > 0);
            goalItems[i].goalCheckGO.SetActive(numLeft <= 0);
        }
    }
}
