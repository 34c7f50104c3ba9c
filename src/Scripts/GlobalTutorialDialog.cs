/*
 * Shows tutorial text with an optional pointing arrow and a button, and reports closing through a
 * callback. SetupAndShow assigns the callback with =, so each call replaces any earlier
 * subscriber. MovedOut then invokes it, and only the latest caller is notified.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GlobalTutorialDialog : MonoBehaviour
{
    TextMeshProUGUI bodyText, buttonText;
    RectTransform arrowRT;
    DialogAnims dialogAnims;

    public delegate void DialogClosedAction();
    public event DialogClosedAction OnDialogClosed;

    void SetRefs()
    {
        dialogAnims = GetComponent<DialogAnims>();
        Transform panelT = transform.Find("Panel");
        bodyText = panelT.Find("BodyText").GetComponent<TextMeshProUGUI>();
        buttonText = panelT.Find("Button").Find("Text").GetComponent<TextMeshProUGUI>();
        arrowRT = transform.Find("TutorialArrow").GetComponent<RectTransform>();
    }

    public void SetupAndShow(string bodyString, Vector2 arrowPosition, float arrowRotation = 0f, DialogClosedAction callback = null, string buttonString = "Continue")
    {
        SetRefs();
        // Passing null here clears any previous callback, so MovedOut then does nothing.
        OnDialogClosed = callback;
        bodyText.text = bodyString;
        buttonText.text = buttonString;

        // A zero vector means "no arrow," so the arrow cannot be placed exactly at its anchor
        // origin.
        if (arrowPosition != Vector2.zero)
        {
            arrowRT.gameObject.SetActive(true);

            arrowRT.anchoredPosition = arrowPosition;
            // arrowRotation is in degrees about the screen's z axis.
            arrowRT.localRotation = Quaternion.Euler(new Vector3(0, 0, arrowRotation));
        }
        else
        {
            arrowRT.gameObject.SetActive(false);
        }

        dialogAnims.Show();
    }

    public void MovedOut()
    {
        if (OnDialogClosed != null)
        {
            OnDialogClosed();
        }
    }
}
