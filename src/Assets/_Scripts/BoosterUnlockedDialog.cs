/*
 * Fills a booster-unlock dialog with a boost's name, description and icon and shows it through
 * DialogAnims. If the boost is null, the dialog object is destroyed instead. The child text and
 * image are found by name under Panel and Panel/Inset.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class BoosterUnlockedDialog : MonoBehaviour
{
    GlobalRefs r;
    DialogAnims dialogAnims;
    TextMeshProUGUI boostNameText;
    TextMeshProUGUI descriptionText;
    Image boostImage;

    void SetRefs()
    {
        // r also marks that the lookups have been done, so later shows skip the Find calls and
        // reuse the same components.
        if (!r)
        {
            r = Util.GlobalRefs();
            dialogAnims = GetComponent<DialogAnims>();

            Transform panelTrans = transform.Find("Panel");
            boostImage = panelTrans.Find("Icon").GetComponent<Image>();

            Transform insetTrans = panelTrans.Find("Inset");
            boostNameText = insetTrans.Find("BoostName").GetComponent<TextMeshProUGUI>();
            descriptionText = insetTrans.Find("BoostDescription").GetComponent<TextMeshProUGUI>();
        }
    }

	public void SetupAndShow(BoostType boostType)
    {
        if(boostType==null)
        {
            Destroy(gameObject);
            return;
        }
        SetRefs();
        boostNameText.text = boostType.BoostName;
        descriptionText.text = boostType.Description;
        boostImage.sprite = boostType.Icon;

        dialogAnims.Show();
    }

    public void Close()
    {
        dialogAnims.Hide();
    }
}
