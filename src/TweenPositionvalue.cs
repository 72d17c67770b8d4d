/*
 * Moves a transform's world position between two fixed points, start and end. The float overload
 * lerps the whole vector with one progress, and the Vector3 overload lerps each axis with its
 * matching component.
 */
using UnityEngine;

public class TweenPositionvalue : PC_MustUpdateField {
	
	public Transform transform_to_move;
	public Vector3 start;
	public Vector3 end;
	
	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {		
		transform_to_move.position = Vector3.Lerp (start, end, val);
	}
	
	public override void UpdateField(Vector2 val) {		
		// NOT IMPLEMENTED
	}
	
	public override void UpdateField(Vector3 val) {		
		transform_to_move.position = new Vector3 (
			Mathf.Lerp(start.x, end.x, val.x), 
			Mathf.Lerp(start.y, end.y, val.y),
			Mathf.Lerp(start.z, end.z, val.z)
		);
	}
	
	
	public void SetReference(Object obj) {
		transform_to_move = (Transform)obj;
	}
	#endregion
}
