/*
 * Animates a prize icon in and out, driven by a single progress value t. PresentPrize resets t to
 * 0, and Update then raises it by 2.5 per second. As t rises, the icon moves down from 150 units
 * up, scales from 0.25 to 1 and fades in with t. A sparkle effect spawns when t reaches 1. Hide
 * lowers t by 4 per second, which shrinks and fades the icon without moving it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizeIconAnim : MonoBehaviour
{
    GlobalRefs r;

    CanvasGroup cGroup;
    Vector3 startPos = new Vector3(0, 150f, 0);
    Vector3 startScale = new Vector3(0.25f, 0.25f, 0.25f);
    RectTransform iconT;
    Image iconImage;

    bool presenting, hiding;
    float t;

    void SetRefs()
    {
        r = Util.GlobalRefs();

        cGroup = GetComponent<CanvasGroup>();
        iconT = transform.Find("PrizeIcon").GetComponent<RectTransform>();
        iconImage = iconT.GetComponent<Image>();
    }

    void Update()
    {
        if (presenting)
        {
            t += Time.deltaTime * 2.5f;
            MoveIconToDestination();
            ScaleIconToSize();
            FadeCanvasGroup();
            CheckForPresented();
        }

        if (hiding)
        {
            // Starting from t = 1, hiding takes 0.25 s, against 0.4 s for presenting; the
            // GameObject stays active when t reaches 0.
            t -= Time.deltaTime * 4;
            ScaleIconToSize();
            FadeCanvasGroup();
            CheckForHidden();
        }
    }

    void MoveIconToDestination()
    {
        iconT.anchoredPosition = Vector3.Lerp(startPos, Vector3.zero, Util.SmoothStep(t));
    }

    void ScaleIconToSize()
    {
        iconT.localScale = Vector3.Lerp(startScale, Vector3.one, Util.SmoothStep(t));
    }

    void FadeCanvasGroup()
    {
        cGroup.alpha = t;
    }

    public void PresentPrize(Sprite newSprite)
    {
        // Refs are set only here, so Hide and Update rely on PresentPrize having run at least
        // once.
        SetRefs();

        r.audioHelper.TryPlayClaimPrizeSound();

        iconImage.sprite = newSprite;
        t = 0;
        FadeCanvasGroup();
        MoveIconToDestination();
        presenting = true;
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        hiding = true;
    }

    void CheckForPresented()
    {
        if (t >= 1)
        {
            presenting = false;
            Instantiate(r.prefabs.mdLrgSparkleShockFX, LayoutUtil.LiftedPos(iconT.position, 1f), Quaternion.identity, this.transform);
        }
    }

    void CheckForHidden()
    {
        if (t <= 0)
        {
            hiding = false;            
        }
    }
}
