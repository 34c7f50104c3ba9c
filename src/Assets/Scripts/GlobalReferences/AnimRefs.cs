/*
 * Holds the animator controller assigned in the Inspector for dialog panels.
 */
using UnityEngine;

public class AnimRefs : MonoBehaviour {
    public RuntimeAnimatorController dialogPanelControl; 
}
