/*
 * Destroys its object after inTime seconds, or only on Destruct when inTime is zero or less.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {
	public float inTime;

	private void Start()
	{
		if (inTime > 0)
			Invoke("Destruct", inTime);
	}

	public void Destruct()
	{
		Destroy(gameObject);
	}
}
