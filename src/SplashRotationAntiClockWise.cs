using UnityEngine;

public class SplashRotationAntiClockWise : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Turns 100 degrees per second about z, at any frame rate.
		transform.Rotate(Vector3.back * 100f * Time.deltaTime);
	}
}
