/*
 * Holds a fixed Android ad unit ID string; Start does nothing.
 */
using UnityEngine;

public class MopubManager : MonoBehaviour {
	public readonly string AndroidFullPortraitAdUnitID = "YOUR_ANDROID_AD_UNIT_ID";

    private void Start () {
  }
}
