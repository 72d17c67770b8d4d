/*
 * Six tween targets, each setting one world position axis of a transform through PositionX,
 * PositionY or PositionZ. The plain classes lerp between that axis of two reference transforms,
 * and the value classes lerp between two fixed floats. Vector inputs use their X component.
 * Mathf.Lerp clamps the factor to 0..1, so with start 2 and end 6 an input of 0.5 gives 4 and an
 * input of 1.5 gives 6. SetReference retargets the moved transform and needs a Transform, or the
 * cast throws.
 */
using UnityEngine;

public class TweenPositionX : PC_MustUpdateField {
	public Transform transform_to_move;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		// Both ends are read from the references on every call, so moving start or end mid-tween
		// bends the path at once.
		transform_to_move.PositionX(Mathf.Lerp (start.position.x, end.position.x, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_move.PositionX (Mathf.Lerp (start.position.x, end.position.x, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionX (Mathf.Lerp (start.position.x, end.position.x, val.x) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}
public class TweenPositionXvalue : PC_MustUpdateField {
	public Transform transform_to_move;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		// The endpoints are plain numbers here, so the path stays fixed whatever happens to other
		// transforms.
		transform_to_move.PositionX(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_move.PositionX (Mathf.Lerp (start, end, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionX (Mathf.Lerp (start, end, val.x) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}

public class TweenPositionY : PC_MustUpdateField {
	public Transform transform_to_move;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		transform_to_move.PositionY(Mathf.Lerp (start.position.y, end.position.y, val) );
	}
	public override void UpdateField(Vector2 val) {
		// Vector inputs drive the Y axis with val.x, not val.y.
		transform_to_move.PositionY (Mathf.Lerp (start.position.y, end.position.y, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionY (Mathf.Lerp (start.position.y, end.position.y, val.x) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}

public class TweenPositionYvalue : PC_MustUpdateField {
	public Transform transform_to_move;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		transform_to_move.PositionY(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_move.PositionY (Mathf.Lerp (start, end, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionY (Mathf.Lerp (start, end, val.x) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}

public class TweenPositionZ : PC_MustUpdateField {
	public Transform transform_to_move;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		transform_to_move.PositionZ(Mathf.Lerp (start.position.z, end.position.z, val) );
	}
	public override void UpdateField(Vector2 val) {
		// val.x drives the Z axis for both vector overloads.
		transform_to_move.PositionZ (Mathf.Lerp (start.position.z, end.position.z, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionZ (Mathf.Lerp (start.position.z, end.position.z, val.x) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}

public class TweenPositionZvalue : PC_MustUpdateField {
	public Transform transform_to_move;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		// With start -1, end 1 and val 0.75, the Z position becomes 0.5.
		transform_to_move.PositionZ(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_move.PositionZ (Mathf.Lerp (start, end, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_move.PositionZ (Mathf.Lerp (start, end, val.x) );
	}
	public void SetReference(Object obj){
		transform_to_move = (Transform)obj;
	}
}
