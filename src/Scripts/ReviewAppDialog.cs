/*
 * Shows a prompt asking for a review and, on confirm, sends the player to the review flow for the
 * current platform before hiding. Both steps do nothing for the dialog itself if no DialogAnims
 * component is present.
 */
using UnityEngine;

public class ReviewAppDialog : MonoBehaviour
{
    DialogAnims dialogAnims;

    public void SetupAndShow()
    {
        dialogAnims = GetComponent<DialogAnims>();
        if (dialogAnims)
        {
            dialogAnims.Show();
        }
    }

    public void OpenPlayStorePageForReview()
    {
        // Android opens the app's store listing through a market URI, iPhone asks for the native
        // review prompt, and other platforms only hide the dialog.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("market://details?id=com.dramelia.shellsplash");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            NativeReviewRequest.RequestReview();
        }

        if (dialogAnims)
        {
            dialogAnims.Hide();
        }
    }
}
