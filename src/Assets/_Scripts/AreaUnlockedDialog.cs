/*
 * Shows a dialog with a newly unlocked area's name and picture and plays two celebration sounds
 * over each other. Closing it tells the area-labels manager and then hides the dialog without
 * animation.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class AreaUnlockedDialog : MonoBehaviour {

    [Header("Set")]
    public TextMeshProUGUI areaNameText;
    public Image areaImage;

    GlobalRefs r;
    DialogAnims dialogAnims;

    void SetRefs()
    {
        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
    }

    public void SetupAndShow(string areaName, Sprite areaSprite)
    {
        SetRefs();

        areaNameText.text = areaName;
        areaImage.sprite = areaSprite;
        gameObject.SetActive(true);


        r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.BigStarEarned, 0.8f);
        r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.GoalAchievedChimes, 0.6f);
    }

    public void CloseDialog()
    {
        // Only call this after SetupAndShow, which sets r and dialogAnims.
        r.areaLabelsMG.AreaUnlockedDialogClosed();

        // won't show again
        dialogAnims.HideWithoutAnimation();
    }
}
