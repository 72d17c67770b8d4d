/*
 * Picks a random point within the rectangle between two corner transforms, raised to at least the
 * min_height_gizmo height, at the depth transform's z.
 */
using UnityEngine;

public class MG_cpu_shoot_destiny : MonoBehaviour {

	//-----------------------------------------------------------
	//						PUBLIC VARIABLES     
	//-----------------------------------------------------------	
	
	public Transform parent_surface;
	
	public Transform depth;
	
	public Transform appearing_region_top_left;

	public Transform appearing_region_bottom_right;

	public Transform min_height_gizmo;
	//-----------------------------------------------------------
	//						UNITY RUNTIME METHODS     
	//-----------------------------------------------------------	
	
	void Awake()
	{
	}

	public Vector3 GetRandomPosition()
	{
		float x = Random.Range ( appearing_region_top_left.position.x, appearing_region_bottom_right.position.x ); 
		// The bottom corner is the lower bound, so y ranges upward from it.
		float y = Random.Range ( appearing_region_bottom_right.position.y, appearing_region_top_left.position.y );

		if(y < min_height_gizmo.position.y)
			y = min_height_gizmo.position.y;

		return new Vector3 (x, y, depth.position.z);	
	}
}
