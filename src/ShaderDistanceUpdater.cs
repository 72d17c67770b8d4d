using UnityEngine;

public class ShaderDistanceUpdater : MonoBehaviour {


	public Renderer rend;
	public Transform Object1;
	public Transform Object2;

	
	
	// Update is called once per frame
	void Update () {
		// Accessing material makes a per-renderer material instance, and the distance is written
		// to it every frame.
		rend.material.SetFloat("_CurrentDistance", Vector3.Distance(Object1.position,Object2.position));
	}

}
