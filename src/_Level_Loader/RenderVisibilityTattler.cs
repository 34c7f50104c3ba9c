/*
 * Relays this renderer's visibility changes to its parent, so a parent without its own renderer
 * gets them; parents lacking the handler are ignored.
 */
using UnityEngine;

public class RenderVisibilityTattler : MonoBehaviour
{

	void OnBecameInvisible()
	{
		transform.parent.SendMessage( "OnBecameInvisible", SendMessageOptions.DontRequireReceiver );
	}

	void OnBecameVisible()
	{
		transform.parent.SendMessage( "OnBecameVisible", SendMessageOptions.DontRequireReceiver );
	}
}
