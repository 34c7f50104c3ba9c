/*
 * Forwards this panel's sound and music toggle states to the shared AudioMuted component, looking
 * up GlobalRefs lazily on first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioMuteControl : MonoBehaviour
{
	public Toggle muteSoundToggle;
	public Toggle muteMusicToggle;

	GlobalRefs r = null;

	void SetRefs()
	{
		if (!r) {
			r = Util.GlobalRefs ();
		}
	}

	public void MuteSoundToggled()
	{
		SetRefs ();
		r.audioMute.MuteSound (muteSoundToggle.isOn);
	}

	public void MuteMusicToggled()
	{
		SetRefs ();
		r.audioMute.MuteMusic (muteMusicToggle.isOn);
	}
}
