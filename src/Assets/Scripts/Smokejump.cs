/*
 * Deactivates its own GameObject one second after each time it is enabled.
 */
using UnityEngine;

public class Smokejump : MonoBehaviour {

	void OnEnable()
	{
		Invoke("offitem", 1f);
	}
	void offitem()
	{
		gameObject.SetActive(false);
	}
}
