/*
 * Tween targets for rotation, in three families. The Rotate classes turn a transform about one of
 * its own axes by velocity times the change in input since the last call, so they add rotation
 * instead of setting it. The LocalRotation classes set one local Euler angle lerped between two
 * floats. The Rotation classes set one world Euler angle, lerped between fixed floats or between
 * the matching angle of two reference transforms. Which vector component drives each axis differs
 * from class to class. SetReference in each class casts its argument to Transform.
 */
using UnityEngine;

public class TweenLocalRotateXvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float velocity;
	/// <summary>
	/// Holds the last input seen. It starts at 0 and is kept between runs, so a new run that
	/// restarts at 0 after ending at 1 first turns back by velocity degrees.
	/// </summary>
	private float previous_val = 0;
	public override void UpdateField(float val) {
		// Transform.Rotate defaults to local space. Example: with velocity 90, inputs 0.25 then
		// 0.5 turn 22.5 degrees on each call, 45 in total.
		transform_to_rotate.Rotate( Vector3.right * velocity * (val - previous_val));
		previous_val = val;
	}
	public override void UpdateField(Vector2 val) {
		transform_to_rotate.Rotate(Vector3.right * velocity * (val.x - previous_val));
		previous_val = val.x;
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.Rotate(Vector3.right * velocity * (val.x - previous_val));
		previous_val = val.x;
	}
	public void SetReference(Object obj){
		// The cast throws InvalidCastException when obj is not a Transform, and the old target
		// stays in place.
		transform_to_rotate = (Transform)obj;
	}
}
public class TweenLocalRotateYvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float velocity;
	private float previous_val = 0;
	public override void UpdateField(float val) {
		// A negative velocity or a falling input turns the other way.
		transform_to_rotate.Rotate( Vector3.up * velocity * (val - previous_val));
		previous_val = val;
	}
	public override void UpdateField(Vector2 val) {
		// For vector inputs the Y class follows val.y, and previous_val then stores that
		// component.
		transform_to_rotate.Rotate(Vector3.up * velocity * (val.y - previous_val));
		previous_val = val.y;
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.Rotate(Vector3.up * velocity * (val.y - previous_val));
		previous_val = val.y;
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}
public class TweenLocalRotateZvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float velocity;
	private float previous_val = 0;
	public override void UpdateField(float val) {
		transform_to_rotate.Rotate( Vector3.forward * velocity * (val - previous_val));
		previous_val = val;
	}
	public override void UpdateField(Vector2 val) {
		// Vector2 input drives Z with val.x, while Vector3 input uses val.z.
		transform_to_rotate.Rotate(Vector3.forward * velocity * (val.x - previous_val));
		previous_val = val.x;
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.Rotate(Vector3.forward * velocity * (val.z - previous_val));
		previous_val = val.z;
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}







public class TweenLocalRotationXvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		// This sets the angle rather than adding to it: with start 0, end 180 and val 0.5, the
		// local X angle becomes 90.
		transform_to_rotate.localEulerAnglesX(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		// Only val.x drives the local X angle; the other components are ignored.
		transform_to_rotate.localEulerAnglesX (Mathf.Lerp (start, end, val.x) );
	}	
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.localEulerAnglesX (Mathf.Lerp (start, end, val.x) );
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}
public class TweenLocalRotationYvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		transform_to_rotate.localEulerAnglesY(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		// Vector inputs drive the Y angle with val.y.
		transform_to_rotate.localEulerAnglesY (Mathf.Lerp (start, end, val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.localEulerAnglesY (Mathf.Lerp (start, end, val.y) );

	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}


public class TweenLocalRotationZvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		// Mathf.Lerp clamps val to 0..1, so inputs past either end hold the angle at start or end.
		transform_to_rotate.localEulerAnglesZ(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		// The Z angle follows val.y for both vector overloads.
		transform_to_rotate.localEulerAnglesZ (Mathf.Lerp (start, end, val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.localEulerAnglesZ (Mathf.Lerp (start, end, val.y) );
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}



public class TweenRotationX : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		// eulerAngles reports values in 0..360, so references at 350 and 10 degrees lerp the long
		// way through 180 rather than across 0.
		transform_to_rotate.EulerAnglesX(Mathf.Lerp (start.eulerAngles.x, end.eulerAngles.x, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesX (Mathf.Lerp (start.eulerAngles.x, end.eulerAngles.x, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesX (Mathf.Lerp (start.eulerAngles.x, end.eulerAngles.x, val.x) );

	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}
public class TweenRotationXvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		// The endpoints are fixed. With start 0, end 90 and val 1.2, Lerp clamps the factor and
		// the angle stops at 90.
		transform_to_rotate.EulerAnglesX(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesX (Mathf.Lerp (start, end, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesX (Mathf.Lerp (start, end, val.x) );

	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}




public class TweenRotationY : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		// The reference Y angles are read on every call, so rotating start or end mid-tween
		// changes the target angle at once.
		transform_to_rotate.EulerAnglesY(Mathf.Lerp (start.eulerAngles.y, end.eulerAngles.y, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesY (Mathf.Lerp (start.eulerAngles.y, end.eulerAngles.y,  val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesY(Mathf.Lerp (start.eulerAngles.y, end.eulerAngles.y,  val.y) );
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}
public class TweenRotationYvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		transform_to_rotate.EulerAnglesY(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		// As in TweenRotationY, the Y angle takes val.y from vector input.
		transform_to_rotate.EulerAnglesY (Mathf.Lerp (start, end,  val.y) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesY(Mathf.Lerp (start, end,  val.y) );
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}




public class TweenRotationZ : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public Transform start;
	public Transform end;
	public override void UpdateField(float val) {
		transform_to_rotate.EulerAnglesZ(Mathf.Lerp (start.eulerAngles.z, end.eulerAngles.z, val) );
	}
	public override void UpdateField(Vector2 val) {
		// Vector2 input uses val.x for Z; Vector3 input uses val.z.
		transform_to_rotate.EulerAnglesZ (Mathf.Lerp (start.eulerAngles.z, end.eulerAngles.z, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		transform_to_rotate.EulerAnglesZ (Mathf.Lerp (start.eulerAngles.z, end.eulerAngles.z, val.z) );
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}

public class TweenRotationZvalue : PC_MustUpdateField {
	public Transform transform_to_rotate;
	public float start;
	public float end;
	public override void UpdateField(float val) {
		transform_to_rotate.EulerAnglesZ(Mathf.Lerp (start, end, val) );
	}
	public override void UpdateField(Vector2 val) {
		transform_to_rotate.EulerAnglesZ (Mathf.Lerp (start, end, val.x) );
	}
	public override void UpdateField(Vector3 val) {
		// Same split as TweenRotationZ: val.z from a Vector3, val.x from a Vector2.
		transform_to_rotate.EulerAnglesZ (Mathf.Lerp (start, end, val.z) );
	}
	public void SetReference(Object obj){
		transform_to_rotate = (Transform)obj;
	}
}
