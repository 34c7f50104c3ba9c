/*
 * Fills the title, body and button label of a message panel and shows it, optionally moving the
 * panel vertically first. Child references are looked up by name once and then reused.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GenericMessageDialog : MonoBehaviour
{
    TextMeshProUGUI titleText, bodyText, buttonText;
    DialogAnims dialogAnims;

    void SetRefs()
    {
        // dialogAnims doubles as the "already looked up" flag, so later calls skip the Find
        // lookups.
        if (dialogAnims)
        {
            return;
        }

        dialogAnims = GetComponent<DialogAnims>();
        Transform panelT = transform.Find("Panel");
        titleText = panelT.Find("TitleText").GetComponent<TextMeshProUGUI>();
        bodyText = panelT.Find("BodyText").GetComponent<TextMeshProUGUI>();
        buttonText = panelT.Find("OkayButton").Find("Text").GetComponent<TextMeshProUGUI>();
    }

    public void ShowMessage(string title, string body, string buttonLabel = "Okay", float panelYPos = 0)
    {
        SetRefs();

        titleText.text = title;
        bodyText.text = body;
        buttonText.text = buttonLabel;

        // 0 means "leave the panel where it is," so this call cannot move the panel to exactly y =
        // 0.
        if (panelYPos != 0f)
        {
            SetNewPanelYPos(panelYPos);
        }

        dialogAnims.Show();
    }

    void SetNewPanelYPos(float newYPos)
    {
        // Falls back to the first child when no child is named "Panel".
        Transform t = transform.Find("Panel");
        if (!t)
        {
            t = transform.GetChild(0);
        }

        if (!t)
        {
            return;
        }

        t.localPosition = new Vector3(t.localPosition.x, newYPos, t.localPosition.z);
    }
}
