/*
 * Flashes a row of prize lights by switching odd and even indices between the on and off sprites,
 * using two repeating invokes offset by half a period.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizeLightsController : MonoBehaviour
{
    GlobalRefs r;

    public Image[] lightImages;

    Sprite onSprite;
    Sprite offSprite;

    void SetRefs()
    {
        r = Util.GlobalRefs();

        onSprite = r.sprites.PrizeLightOn;
        offSprite = r.sprites.PrizeLightOff;
    }

    public void FlashLightsMedium()
    {
        SetRefs();
        StopFlashing();
        InvokeRepeating("LightUpOnlyOdds", 0, 1f);
        // Evens start half a period after odds, so each group stays lit for 0.5 s here and 0.25 s
        // in the fast mode. StopFlashing runs first because CancelInvoke clears every pending
        // invoke on this component, which keeps the two modes from stacking.
        InvokeRepeating("LightUpOnlyEvens", 0.5f, 1f);
    }

    public void FlashLightsFast()
    {
        SetRefs();
        StopFlashing();
        InvokeRepeating("LightUpOnlyOdds", 0, 0.5f);
        InvokeRepeating("LightUpOnlyEvens", 0.25f, 0.5f);
    }

    public void StopFlashing()
    {
        CancelInvoke();
    }

    void LightUpOnlyOdds()
    {
        SetAllOddLights(onSprite);
        SetAllEvenLights(offSprite);
    }

    void LightUpOnlyEvens()
    {
        SetAllOddLights(offSprite);
        SetAllEvenLights(onSprite);
    }

    void SetAllOddLights(Sprite newSprite)
    {
        for (int i = 1; i < lightImages.Length; i += 2)
        {
            lightImages[i].sprite = newSprite;
        }
    }

    void SetAllEvenLights(Sprite newSprite)
    {
        for (int i = 0; i < lightImages.Length; i += 2)
        {
            lightImages[i].sprite = newSprite;
        }
    }
}
