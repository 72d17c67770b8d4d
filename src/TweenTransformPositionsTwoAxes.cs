/*
 * Three tween targets that set two world position axes at once (XY, XZ, YZ) by lerping between the
 * matching axes of two reference transforms. A float input uses one factor for both axes, so the
 * object moves on a straight line between the projected ends. A vector input drives the first axis
 * with X and the second with Y, so each axis can follow its own timing. Vector3 inputs ignore Z.
 */
using UnityEngine;

public class TweenPositionXY : PC_MustUpdateField {
	public Transform transform_to_move;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		// Example: start at (0,0) and end at (4,2) with val 0.5 give (2,1).
		transform_to_move.PositionXY (Mathf.Lerp (start.position.x, end.position.x, val), Mathf.Lerp (start.position.y, end.position.y, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_move.PositionXY (Mathf.Lerp (start.position.x, end.position.x, val.x), Mathf.Lerp (start.position.y, end.position.y, val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionXY (Mathf.Lerp (start.position.x, end.position.x, val.x), Mathf.Lerp (start.position.y, end.position.y, val.y) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}
public class TweenPositionXZ : PC_MustUpdateField {
	public Transform transform_to_move;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		transform_to_move.PositionXZ (Mathf.Lerp (start.position.x, end.position.x, val), Mathf.Lerp (start.position.z, end.position.z, val) );
	}
	public override void UpdateField(Vector2 val) {
		// The Z axis follows val.y, the second input component, not val.z.
		transform_to_move.PositionXZ (Mathf.Lerp (start.position.x, end.position.x, val.x), Mathf.Lerp (start.position.z, end.position.z, val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionXZ (Mathf.Lerp (start.position.x, end.position.x, val.x), Mathf.Lerp (start.position.z, end.position.z, val.y) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}

public class TweenPositionYZ : PC_MustUpdateField {
	public Transform transform_to_move;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		// Using the same factor for Y and Z keeps the move on the line between the two references.
		transform_to_move.PositionYZ (Mathf.Lerp (start.position.y, end.position.y, val), Mathf.Lerp (start.position.z, end.position.z, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_move.PositionYZ (Mathf.Lerp (start.position.y, end.position.y, val.x), Mathf.Lerp (start.position.z, end.position.z, val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionYZ (Mathf.Lerp (start.position.y, end.position.y, val.x), Mathf.Lerp (start.position.z, end.position.z, val.y) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}
