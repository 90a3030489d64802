using UnityEngine;

public class OnCameraView : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
}
