/*
 * Points an arrow at a chosen button over a dark screen. The button is lifted beside the dialog so
 * it draws just above it, and the arrow is parented to the button with the given rotation and
 * offset. Clicking the button restores its saved position and removes the arrow.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowForceButtonDialog : MonoBehaviour {
    private GlobalRefs r;
    
    private Button targetButton;
    private DialogAnims dialogAnims;
    
    public void SetupAndShow(Button newTargetButton, float rotation, Vector2 offset) {
        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
        targetButton = newTargetButton;

        // Reparenting keeps the world position, so the button stays where it is on screen, and the
        // sibling index right after the dialog makes it draw on top.
        targetButton.transform.SetParent(transform.parent, true);
        targetButton.transform.SetSiblingIndex(transform.GetSiblingIndex() + 1);
        
        transform.SetParent(targetButton.transform);
        transform.localRotation = Quaternion.Euler(0, 0, rotation);
        transform.localPosition = offset;
        
        targetButton.onClick.AddListener(ButtonClicked);
        r.uiDarkScreen.FadeIn(gameObject);
    }
    
    public void ButtonClicked() {
	    targetButton.onClick.RemoveListener(ButtonClicked);
	    
        DefaultUIPositionSaver defaultUIPositionSaver = targetButton.GetComponent<DefaultUIPositionSaver>();
        if (defaultUIPositionSaver) {
	        targetButton.GetComponent<DefaultUIPositionSaver>().Restore();
        }
        else {
	        Debug.LogWarning("Need");
        }
        
        dialogAnims.HideWithoutAnimation();
	    Destroy(gameObject);
    }
}
