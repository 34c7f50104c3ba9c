/*
 * Slot component carrying one settable flag: whether a swimmer targets it.
 */
using UnityEngine;

public class Slot : MonoBehaviour {
	public bool TargetedBySwimmer { get; set; }
}
