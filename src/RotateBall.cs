/*
 * Spins an object at a speed per axis picked once between 40 and 90 degrees per second.
 */
using UnityEngine;

public class RotateBall : MonoBehaviour {

	private Vector3 rotation; 
	private Vector3 rotationSpeed; 

	private RangeFloat speedRandomRange = new RangeFloat(40f, 90f); 
	
	void Start(){
		rotation = this.transform.eulerAngles; 
		rotationSpeed = new Vector3(Random.Range(speedRandomRange.min, speedRandomRange.max), 
                                    Random.Range(speedRandomRange.min, speedRandomRange.max), 
                                    Random.Range(speedRandomRange.min, speedRandomRange.max));
	}

	void Update(){
		// Rotation is summed in its own vector rather than read back from eulerAngles, which Unity
		// recomputes from the stored rotation.
		rotation += rotationSpeed * Time.deltaTime; 
		this.transform.eulerAngles = rotation; 
	}

}
