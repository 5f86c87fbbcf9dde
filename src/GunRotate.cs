using UnityEngine;

public class GunRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Turns half a degree per frame, so the spin speed follows the frame rate and is not
		// scaled by deltaTime.
		transform.Rotate(0f,0.5f,0f);
	}
}
