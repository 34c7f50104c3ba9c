/*
 * Redeems a five-digit numeric coupon typed into an input field by posting it to a coupon server
 * and applying the rewards the server returns. AttemptToRedeemCoupon checks the code locally and
 * starts the GetResponse coroutine. On a completed request, HandleCouponRequestResponse clears the
 * input and either reports failure or passes the text to GiveRewards. Rewards arrive as
 * comma-separated integer columns, applied through managers reached via GlobalRefs, while
 * feedbackText shows each stage.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

public class CouponRedeemer : MonoBehaviour
{
    private GlobalRefs r;

    //==========================================================

    [Header("Set in inspector")]
    public TMP_InputField inputField;
    public TextMeshProUGUI feedbackText;

    //==========================================================

    private void Awake()
    {
        r = Util.GlobalRefs();
        if (inputField == null || feedbackText == null) { Debug.LogWarning("Set"); }
    }

    public void AttemptToRedeemCoupon()
    {
        string couponCode = inputField.text;

        // Empty input just clears the feedback rather than reporting an error.
        if (string.IsNullOrEmpty(couponCode)) { feedbackText.text = string.Empty; }
        else if (CouponCodeIsValid(couponCode))
        {
            RedeemCoupon(couponCode);
            // StartCoroutine runs GetResponse only up to its first yield, so this message appears
            // while waiting and is overwritten when the request completes.
            feedbackText.text = "Sending Request...";
        }
        else { feedbackText.text = "Code is not valid."; }
    }

    private bool CouponCodeIsValid(string code)
    {
        if (code.Length == 0) { return false; }
        // Only exactly five characters, each an ASCII digit, pass: "01234" is valid, "1234" and
        // "12a45" are not.
        if (code.Length != 5) { return false; }
        foreach (char ch in code)
        {
            if (ch < '0' || ch > '9') { return false; }
        }

        return true;
    }

    private void RedeemCoupon(string couponCode)
    {
        StartCoroutine(GetResponse(couponCode));
    }

    private IEnumerator GetResponse(string couponCode)
    {
        Debug.Log("Coupons: trying to redeem coupon: %s from:" + couponCode + "https://coupons.example/redeem_coupon.php");
        WWWForm formData = new WWWForm();
        formData.AddField("coupon_code", couponCode);

        using UnityWebRequest newRequest = UnityWebRequest.Post("https://coupons.example/redeem_coupon.php", formData);
        // The coroutine resumes here once the request finishes; the using declaration disposes the
        // request when the coroutine ends.
        yield return newRequest.Send();

        if (newRequest.isError)
        {
            feedbackText.text = "Error: Check connection or try again later.";
        }
        else { HandleCouponRequestResponse(newRequest); }
    }

    private void HandleCouponRequestResponse(UnityWebRequest newRequest)
    {
        // Cleared for every completed response, including a failed redeem.
        inputField.text = string.Empty;
        Debug.Log("Response Code: " + newRequest.responseCode);
        string mySqlResponse = newRequest.downloadHandler.text;

        Debug.Log("Coupons: request returned: " + mySqlResponse);

        // if server says redeem failed, say that the code is not redeemable
        if (mySqlResponse == "redeem failed") { feedbackText.text = "Failed to redeem code."; return; }
        else { GiveRewards(mySqlResponse); } // otherwise, do whatever you need to do with the data for rewards
    }

    private void GiveRewards(string textualData)
    {
        // parse the string
        List<string> columnsList = new List<string>(textualData.Split(','));
        int givenCoins = 0;
        // Columns are positional: coins, emeralds, lives, dream keys, levels. A missing or
        // unparsable column leaves 0, so "100,,2" yields 100 coins and 2 lives.
        if (columnsList.Count > 0) { int.TryParse(columnsList[0], out givenCoins); }
        int givenEmeralds = 0;
        if (columnsList.Count > 1) { int.TryParse(columnsList[1], out givenEmeralds); }
        int givenLives = 0;
        if (columnsList.Count > 2) { int.TryParse(columnsList[2], out givenLives); }
        int givenDreamKeys = 0;
        if (columnsList.Count > 3) { int.TryParse(columnsList[3], out givenDreamKeys); }
        int givenLevels = 0;
        if (columnsList.Count > 4) { int.TryParse(columnsList[4], out givenLevels); }

        // give goodies
        string feedbackText = "Coupon exchanged. \n";
        if (givenCoins > 0)
        {
            r.currencyManager.EarnCurrency(givenCoins, showAnim: false);
            feedbackText = (feedbackText + "Received " + givenCoins + " coins. \n");
        }

        if (givenLives > 0)
        {
            // Lives are added one call at a time, so 3 lives means three EarnALife calls.
            for (int i = 0; i < givenLives; i++) { r.livesMG.EarnALife(); }
            feedbackText = feedbackText + "Received " + givenLives + " lives. \n";
        }
        if (givenLevels > 0)
        {
            // The value minus one is passed as the level index, so "5" sets index 4.
            r.score.TrySetNonZeroHighScoreToLevel(givenLevels - 1);
            feedbackText = feedbackText + "Levels unlocked to " + givenLevels + ".";
        }

        // The local feedbackText string shadows the field, so this. is needed to update the
        // on-screen text.
        this.feedbackText.text = feedbackText;
    }
}
