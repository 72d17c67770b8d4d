using UnityEngine;

public class CFX2_AutoRotate : MonoBehaviour {
	public Vector3 speed = new Vector3(0f, 40f, 0f); //Speed of rotating for each axis
	
	void Update () {
		// Scaled by frame time, so speed is in degrees per second on each axis.
		transform.Rotate(speed * Time.deltaTime);
	}
}
