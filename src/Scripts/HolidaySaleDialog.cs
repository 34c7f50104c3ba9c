/*
 * Shows a holiday-themed sale offer, tinting the title and main panel with the holiday's colour.
 * Once shown, it checks every second and hides itself when the sale has ended. Tapping buy starts
 * the purchase and hides the dialog.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class HolidaySaleDialog : MonoBehaviour
{
    GlobalRefs r;
    DialogAnims dialogAnims;

    [Header("Set!")]
    public Image mainColoredPanelI;
    public TextMeshProUGUI titleText;

    void SetRefs()
    {
        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
    }

    public void SetupAndShow(HolidayType holiday)
    {
        SetRefs();

        titleText.text = holiday.HolidayName;
        titleText.color = holiday.HolidayColor;
        mainColoredPanelI.color = holiday.HolidayColor;

        // The method is named by string, so renaming EnsureDialogShouldStillBeUp breaks this call
        // silently; the first check runs after 1 second.
        InvokeRepeating("EnsureDialogShouldStillBeUp", 1f, 1f);

        dialogAnims.Show();
    }

    public void TryPurchaseHolidayPack()
    {
        r.iAPMG.AttemptPurchase(CoinsPackages.HolidayCoinsSale);
        dialogAnims.Hide();
    }

    void EnsureDialogShouldStillBeUp()
    {
        if (r.salesMG.SecsTilSaleEnds() == 0)
        {
            dialogAnims.Hide();
        }
    }
}
