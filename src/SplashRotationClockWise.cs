using UnityEngine;

public class SplashRotationClockWise : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Same speed as the anticlockwise script, opposite direction.
		transform.Rotate(Vector3.forward * 100f * Time.deltaTime);
	}
}
