/*
 * Confirms whether to quit a level. If fish piper is enabled and the pipe level is above 0, the
 * first quit tap swaps the standard inset for a warning inset instead of quitting. A second tap,
 * with the standard inset now hidden, quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitLevelDialog : MonoBehaviour
{
    GlobalRefs r;
    DialogAnims dialogAnims;

    [Header("set in inspector")]
    public GameObject insetStandard;
    public GameObject insetPipeWarning;

    void SetRefs()
    {
        if (r)
        {
            return;
        }

        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
    }

    public void ShowDialog()
    {
        SetRefs();

        dialogAnims.Show();
    }

    public void PlayOnButtonPressed()
    {
        dialogAnims.Hide();
    }

    public void QuitButtonPressed()
    {
        // Checking insetStandard.activeSelf lets the warning appear only once. The &&
        // short-circuits, so TryShowFishPipeWarning runs only when fish piper is enabled and the
        // standard inset is visible.
        if (r.fishPiperMG.Enabled && insetStandard.activeSelf && TryShowFishPipeWarning())
        {
            return;
        }

        dialogAnims.Hide();
        r.winLose.PlayerChoseQuitLevel();
    }

    bool TryShowFishPipeWarning()
    {
        // With no warning inset assigned, quitting goes ahead straight away.
        if (insetPipeWarning == null)
        {
            return false;
        }

        if (r.fishPiperMG.fishPiperPipeLevel <= 0)
        {
            return false;
        }

        insetStandard.SetActive(false);
        insetPipeWarning.SetActive(true);

        return true;
    }
}
