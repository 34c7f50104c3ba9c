/*
 * Shows one numbered instruction step for a boost over a darkened screen, filling in its icon,
 * name and text. ShowTutorialStep stores the boost and step, so TryShowNextStep can advance by one
 * and redraw. Steps are 1-based: step 1 reads Instructions[0].
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoosterInstructions : MonoBehaviour
{
    private GlobalRefs r;

    Image iconImage;
    TextMeshProUGUI boostNameText;
    TextMeshProUGUI instructionsText;

    private BoostType currentBoostType;
    private int currentStep;

    //======================

    private void SetRefs()
    {
        // A null r marks that the child lookups have not run yet, so they run once and are then
        // reused.
        if (!r) // if global refs hasn't been set, then set all our refs also
        {
            r = Util.GlobalRefs();
            Transform grp = transform.Find("InstructionsGroup");
            iconImage = grp.Find("Icon").GetComponent<Image>();
            boostNameText = grp.Find("BoosterName").GetComponent<TextMeshProUGUI>();
            instructionsText = grp.Find("Instructions").GetComponent<TextMeshProUGUI>();
        }
    }

    public void ShowTutorialStep(BoostType boostType, int step)
    {
        SetRefs();
        r.spriteDarkScreen.FadeIn(this.gameObject, 50f, 0);
        gameObject.SetActive(true);

        currentBoostType = boostType;
        currentStep = step;

        iconImage.sprite = boostType.Icon;
        boostNameText.text = boostType.BoostName;
        instructionsText.text = boostType.Instructions[step-1];
    }

    public bool CurrentlyShowing()
    {
        return gameObject.activeInHierarchy;
    }

    //============
    public void TryShowNextStep()
    {
        currentStep++;
        ShowTutorialStep(currentBoostType, currentStep);
    }

    public void HideTutorial()
    {
        SetRefs();
        r.spriteDarkScreen.FadeOut(this.gameObject);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Unlike HideTutorial, this does not call SetRefs, so it depends on refs set by an earlier
    /// show or hide.
    /// </summary>
    public void CompleteTutorial()
    {
        r.spriteDarkScreen.FadeOut(this.gameObject);
        gameObject.SetActive(false);
    }
}
