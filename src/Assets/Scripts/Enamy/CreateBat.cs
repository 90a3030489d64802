/*
 * Unity component whose empty Start and Update hooks mean attaching it changes nothing.
 */
using UnityEngine;

public class CreateBat : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
