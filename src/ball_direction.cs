/*
 * Stretches a two-point line renderer between two transforms every frame, so the arrow follows
 * them as they move.
 */
using UnityEngine;

public class ball_direction : MonoBehaviour {
	
	//-----------------------------------------------------------
	//						PUBLIC VARIABLES     
	//-----------------------------------------------------------
	
	public LineRenderer lrenderer;

	public Transform arrow_initial_point;

	public Transform arrow_destiny_point;

	//-----------------------------------------------------------
	//						UNITY RUNTIME METHODS     
	//-----------------------------------------------------------

	void Update()
	{
		lrenderer.SetPosition(0, arrow_initial_point.position);
		lrenderer.SetPosition(1, arrow_destiny_point.position);
	}
}
