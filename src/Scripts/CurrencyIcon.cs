/*
 * When CoinArrived is called, asks the currency manager to run its count displays up to the
 * current count.
 */
using UnityEngine;

public class CurrencyIcon : MonoBehaviour
{
    private GlobalRefs r;

    //=====================================================

    private void Awake()
    {
        r = Util.GlobalRefs();
    }

    public void CoinArrived()
    {
        r.currencyManager.CountDisplaysUpToCurrentHCCount();
    }
}
