/*
 * Destroys its own game object seconds_to_destroy seconds after it starts.
 */
using UnityEngine;

public class destroy_ps_on_time : MonoBehaviour
{
	public float seconds_to_destroy;
	
	void Start()
	{
		Destroy(gameObject, seconds_to_destroy);
	}
}
