/*
 * While a collider tagged "cubetag" is inside this trigger, every frame pushes the target's
 * rigidbody along this object's forward axis; the trigger callbacks set the flag that Update
 * reads.
 */
using UnityEngine;

public class Forcescript : MonoBehaviour {
	public bool check;

	public Transform targert;
	void Start () {
	
		check = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (check) {
			// Impulse mode adds 5000 units of momentum on every frame the flag holds, not once.
			targert.GetComponent<Rigidbody> ().AddForce(transform.forward * 5000f,ForceMode.Impulse );
			Debug.Log ("CALLED");
		}
	
	}

	void OnTriggerEnter (Collider other){
	if(other.gameObject.tag.Equals("cubetag"))
			{
		Debug.Log("Enter");
		check = true;
			}
	}

	void OnTriggerExit (Collider other){
		if(other.gameObject.tag.Equals("cubetag"))
		{
			Debug.Log("Exit");
			check = false;
		}
	}
}
