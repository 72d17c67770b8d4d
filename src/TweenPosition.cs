/*
 * Moves a transform's world position between two marker transforms, start and end. Their positions
 * are read on every call, so moving markers shift the path.
 */
using UnityEngine;

public class TweenPosition : PC_MustUpdateField {

	public Transform transform_to_move;
	public Transform start;
	public Transform end;

	#region UPDATE FUNCTIONS (polimorfica)
	public override void UpdateField(float val) {		
		transform_to_move.position = Vector3.Lerp (start.position, end.position, val);
	}

	public override void UpdateField(Vector2 val) {		
		// NOT IMPLEMENTED
	}

	public override void UpdateField(Vector3 val) {		
		// Each axis takes its own progress: val (1, 0, 0.5) puts x at end, y at start and z
		// halfway.
		transform_to_move.position = new Vector3 (
			Mathf.Lerp(start.position.x, end.position.x, val.x), 
			Mathf.Lerp(start.position.y, end.position.y, val.y),
			Mathf.Lerp(start.position.z, end.position.z, val.z)
		);
	}

	
	public void SetReference(Object obj) {
		transform_to_move = (Transform)obj;
	}
	#endregion
}
