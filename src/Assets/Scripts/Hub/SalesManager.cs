/*
 * Runs a time-limited holiday sale. On start and whenever the app regains focus, it looks for a
 * holiday whose window contains the current time. If no sale is already running and no purchase
 * cooldown is pending, it spawns a sale button, queues the sale dialog and schedules EndSale for
 * the holiday's end. Buying the pack stores a cooldown three days ahead and ends the sale.
 */
using UnityEngine;
using System;

public class SalesManager : MonoBehaviour
{
    GlobalRefs r;

    [Header("Set!")]
	public GameObject holidaySaleButtonPrefab;
    public Transform saleButtonParentT;

    GameObject holidaySaleButtonGO;

    HolidayType activeHoliday;

    string cooldownKey = "holidayPackCooldownDateKey";

    void Awake()
    {
        r = Util.GlobalRefs();
    }

	void Start ()
    {
        // In the editor the cooldown file is deleted on every start, so the sale can appear again
        // right after a test purchase.
        if (Application.isEditor)
        {
            r.saveLoad.DeleteKey(cooldownKey);
        }

        TryEnableActiveHoliday();
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
	    {
            TryEnableActiveHoliday();
        }
    }

    void TryEnableActiveHoliday()
    {
        if (WaitingForCooldown())
        {
            return;
        }

        // An active holiday blocks re-entry, so regaining focus does not create a second button or
        // dialog.
        if (activeHoliday != null)
        {
            return;
        }

        activeHoliday = ActiveHoliday();
        if (activeHoliday != null)
        {
            EnableSale();
        }
    }

    void EnableSale()
    {
        CreateHolidaySaleButton();

	    r.dialogMG.EnqueueAndTryShowDialog(ShowHolidaySaleDialog);
        TimeSpan timeToEnd = (activeHoliday.EndTime - DateTime.Now);
        Invoke("EndSale", (float)timeToEnd.TotalSeconds);
    }

    public void ShowHolidaySaleDialog()
    {
        // Players whose highest scored level is below 2 never see the dialog. The holiday is
        // checked again because the dialog may be shown later from the queue; if it has expired,
        // the sale ends instead.
        if (r && r.score.HighestScoredLevel() < 2)
        {
            return;
        }

        HolidayType holiday = ActiveHoliday();
        if (holiday == null)
        {
            EndSale();
            return;
        }

        GameObject go = r.dialogMG.LoadDialog("HolidaySaleDialog");
        HolidaySaleDialog dialog = go.GetComponent<HolidaySaleDialog>();

        dialog.SetupAndShow(holiday);
    }

    HolidayType ActiveHoliday()
    {
        foreach (HolidayType h in Holidays.AllHolidays)
        {
            // Both bounds are exclusive, and the first holiday in list order wins.
            if (h.StartTime < DateTime.Now && h.EndTime > DateTime.Now)
            {
                return h;
            }
        }

        return null;
    }

    void CreateHolidaySaleButton()
    {
        holidaySaleButtonGO = Instantiate<GameObject>(holidaySaleButtonPrefab, saleButtonParentT);
    }

    void EndSale()
    {
        activeHoliday = null;
        if (holidaySaleButtonGO != null)
	    {
            Destroy(holidaySaleButtonGO);
        }
    }

    public void HolidaySalePackWasPurchased()
    {
        r.saveLoad.SaveDateTime(cooldownKey, DateTime.Now + TimeSpan.FromDays(3) );

        EndSale();
    }

    bool WaitingForCooldown()
    {
        if (r.saveLoad.KeyExists(cooldownKey) == false)
        {
            return false;
	    }

        DateTime nextSaleDate = r.saveLoad.LoadDateTime(cooldownKey);

        return (nextSaleDate > DateTime.Now);
    }

    public string TimeTilSaleEnds()
    {
        return Util.FormattedTimeCondensed(SecsTilSaleEnds());
    }

    public float SecsTilSaleEnds()
    {
        if (activeHoliday == null)
        {
            return 0f;
	    }

        TimeSpan timeToEnd = (activeHoliday.EndTime - DateTime.Now);
        if (timeToEnd.TotalSeconds < 0)
        {
            EndSale();
            return 0;
	    }

        return (float)timeToEnd.TotalSeconds;
    }
}
