/*
 * Moves a RectTransform by multiplier scaled by each value it gets.
 */
using UnityEngine;

public class TweenAnchoredTranslate : PC_MustUpdateField {

	public RectTransform transform_to_move;
	public Vector2 multiplier;

	public override void UpdateField(float val){
		// The offset builds up over calls: multiplier (10,0) with val 0.5 moves 5 right each time.
		transform_to_move.anchoredPosition += new Vector2(multiplier.x * val, multiplier.y * val);
	}

	public override void UpdateField(Vector2 val){
	}

	public override void UpdateField(Vector3 val){
	}


}
