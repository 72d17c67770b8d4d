/*
 * Moves the tall fence along its local back axis at game_rules.speed per second and destroys it
 * once world z reaches z_limit.
 */
using UnityEngine;

public class fenceTall_behaviour : MonoBehaviour {
	public float z_limit=-0.1f;
	
	/// <summary>
	/// Registers this object with game_control.gc as a free tall fence.
	/// </summary>
	void ExternalCalls_SetAsFreeFence()
	{
		game_control.gc.AddFreeFenceTall(gameObject);
	
	}
	
	public void ExecuteGeneric()
	{
		enabled=true;
	}
	
	
	void Awake()
	{
		
	}
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.back*game_rules.speed*Time.deltaTime);
		if(transform.position.z<=z_limit)
		{
		Destroy(gameObject);	
		}
	}
}
