/*
 * Shows a tray holding a text message for a set time. SetupAndShow fills the Text child, shows the
 * tray, hides it after the duration and destroys the object two seconds after that. A click hides
 * the tray early, but the destroy still waits for its timer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class Notification : MonoBehaviour, IPointerClickHandler
{
	private TrayAnimation trayAnim;
    private TextMeshProUGUI text;

    void SetRefs(){
        trayAnim = GetComponent<TrayAnimation>();
        text = transform.Find("Text")
                   .GetComponent<TextMeshProUGUI>();

    }

	public void SetupAndShow(string newString, float duration){
        // References are looked up on every call rather than in Awake.
        SetRefs();

        text.text = newString;
        trayAnim.Show();

        trayAnim.Invoke("Hide", duration);
        Invoke("Suicide", duration+2);
	}

    public void OnPointerClick(PointerEventData eventData)
    {
        trayAnim.Hide();
    }

    void Suicide(){
        Destroy(gameObject);
    }


}
