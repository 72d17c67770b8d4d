using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour {
	/// <summary>
	/// Static, so setting it false pauses every camera using this script at once.
	/// </summary>
	public static bool rotating = true;
	public Transform rotationCenter; //Camera rotate around this object
	public float speed = 30; //Rotate speed (can be negative to invert rotating direction)

	void Update () {
		if(rotating) 
			transform.RotateAround(rotationCenter.position, Vector3.up, speed * Time.deltaTime);
	}

}
