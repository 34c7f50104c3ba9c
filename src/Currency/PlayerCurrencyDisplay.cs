/*
 * Shows the player's hard currency count as text. It reads the count from the currency manager
 * each time it is enabled and shows any amount passed to UpdateDisplay.
 */
using TMPro;
using UnityEngine;

public class PlayerCurrencyDisplay : MonoBehaviour
{
  private GlobalRefs r;
  private TextMeshProUGUI currencyText;



  // INIT ------------------------------------------------------
  void SetRefs()
  {
    // References are fetched on first use, so UpdateDisplay also works if it is called before
    // OnEnable.
    if ( ! r )
    {
      r = Util.GlobalRefs();
      currencyText = GetComponent<TextMeshProUGUI>();
    }
  }


	void OnEnable()
	{
    SetRefs();
    UpdateDisplay( r.currencyManager.HardCurrencyCount );
	}



  // UPDATE ------------------------------------------------------
  public void UpdateDisplay( int amount )
  {
    SetRefs();
    currencyText.text = amount.ToString();
  }

}
