/*
 * Shows a purchase prompt for one boost, with its icon, cost, name and description. It keeps the
 * BoosterToggle that opened it; the buy button calls that toggle's TryBuyBoost and then hides the
 * dialog.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class BuyBoostDialog : MonoBehaviour {

    DialogAnims dialogAnims;
    Image iconImage;
    TextMeshProUGUI costText;
    TextMeshProUGUI nameText;
    TextMeshProUGUI descText;

    BoosterToggle currentBooster;

    /// <summary>
    /// The child lookups run again on every SetupAndShow, not just the first time.
    /// </summary>
    void SetRefs()
    {
        dialogAnims = GetComponent<DialogAnims>();

        Transform panelTrans = transform.Find("Panel");
        iconImage = panelTrans.Find("BoostIcon").GetComponent<Image>();
        costText = panelTrans.Find("BuyButton").Find("CostText").GetComponent<TextMeshProUGUI>();
        nameText = panelTrans.Find("BoostName").GetComponent<TextMeshProUGUI>();
        descText = panelTrans.Find("Inset").Find("DescriptionText").GetComponent<TextMeshProUGUI>();
    }

    public void SetupAndShow(BoostType bType, BoosterToggle booster)
    {
        SetRefs();
        iconImage.sprite = bType.Icon;
        costText.text = bType.Cost.ToString();
        nameText.text = bType.BoostName;
        descText.text = bType.Description;
        currentBooster = booster;

        dialogAnims.Show();
    }

    public void TryBuyMoreBoosters()
    {
        // currentBooster is set only in SetupAndShow, so this must come after a show.
        currentBooster.TryBuyBoost();

        dialogAnims.Hide();
    }
}
