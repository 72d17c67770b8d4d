using UnityEngine;

public class tree_wait_to_start : MonoBehaviour {

	public fenceTall_behaviour script;
	public float time;
	
	// Use this for initialization
	void Start () {
		// Enables the fence script time seconds after Start.
		Invoke("turnOnMoving",time);
	
	}
	
	void turnOnMoving()
	{
		script.enabled=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
