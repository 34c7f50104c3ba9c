/*
 * Shows the map's rewards button in one of two looks, "Open" when a reward can be redeemed or the
 * level of the next reward, and can shake its icon.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// the map's button for the rewards earned every 10 levels
public class LvUpRewardsButton : MonoBehaviour
{
    [Header("Set")]
    public Image iconImage;
    public TextMeshProUGUI levelText;

    GlobalRefs r;

    public void UpdateDisplay(bool canRedeem, int nextRewardsLevel, bool bump)
    {
        // GlobalRefs is fetched once, on the first call, and kept.
        if (!r) { r = Util.GlobalRefs(); }

        if (canRedeem)
        {
            iconImage.sprite = r.sprites.LvUpPrizeEarned3;
            levelText.text = "Open";
        }
        else
        {
            iconImage.sprite = r.sprites.LvUpPrize3;
            levelText.text = "Level " + nextRewardsLevel;
        }

        if (bump)
        {
            BumpShakeAnimation bumpShaker = iconImage.GetComponent<BumpShakeAnimation>();
            // The shake plays only if the icon carries a BumpShakeAnimation; otherwise bump has no
            // effect.
            if (bumpShaker) { bumpShaker.PlayBumpAnimation(); }
        }
    }
}
