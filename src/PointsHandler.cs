/*
 * Writes the given points string into the attached TextMesh.
 */
using UnityEngine;

public class PointsHandler : MonoBehaviour {

	public TextMesh text;

	public void SetConfig(string points_text, int color_index) {
		text.text = points_text;
	}
}
