/*
 * Moves the object along its local forward axis at velocity units per second.
 */
using UnityEngine;

public class behaviour_move_forward : MonoBehaviour {
	
	public float velocity;

	private Vector3 my_forward;
	
	void Awake () {
		my_forward = Vector3.forward*velocity;
	}
	
	void Update () {
		transform.Translate(my_forward*Time.deltaTime);
	}

}
