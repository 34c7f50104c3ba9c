/*
 * Slides the sidebar tray in or out and fades a dark screen behind it in step, loading references
 * lazily on first use.
 */
using UnityEngine;

public class Sidebar : MonoBehaviour {
    private GlobalRefs r;
    private TrayAnimation trayAnim;
    
    private void SetRefs() {
        if (r)
            return;
        
        r = Util.GlobalRefs();
        trayAnim = GetComponent<TrayAnimation>();
    }

    public void ToggleSupportView() {
        SetRefs();
        
        if (!trayAnim.IsInShowPos()) {
            trayAnim.Show();
            r.uiDarkScreen.FadeIn(gameObject);
        }
        else {
            trayAnim.Hide();
            r.uiDarkScreen.FadeOut(gameObject);
        }
    }

    /// <summary>
    /// Must follow a ToggleSupportView call, because it uses the cached references without loading
    /// them.
    /// </summary>
    public void HideSideBar() {
        trayAnim.Hide();
        r.uiDarkScreen.FadeOut(gameObject);
    }
}
