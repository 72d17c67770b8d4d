/*
 * Places a RectTransform between two reference anchors by a 0..1 value.
 */
using UnityEngine;

public class TweenAnchoredPosition : PC_MustUpdateField {

	public RectTransform transform_to_move;
	public RectTransform start;
	public RectTransform end;

	public override void UpdateField(float val){
		// Vector2.Lerp clamps val to 0..1: 0 gives start, 0.5 the midpoint, 1 end.
		transform_to_move.anchoredPosition = Vector2.Lerp (start.anchoredPosition, end.anchoredPosition, val);
	}

	public override void UpdateField(Vector2 val){
	}

	public override void UpdateField(Vector3 val){
	}


}
