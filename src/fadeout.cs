using UnityEngine;

public class fadeout : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.CameraFadeAdd();
		// Needs the overlay made by CameraFadeAdd; covers the view fully over 2 seconds.
		iTween.CameraFadeTo  (1f, 2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
