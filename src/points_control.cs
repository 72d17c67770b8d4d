using UnityEngine;

/// <summary>
/// The runner's points; total decides the winner when both runners finish.
/// </summary>
public class points_control : MonoBehaviour {

	public float total;
	public GameObject scoreHandler;
	public float pointsHeight;

	/// <summary>
	/// Collected points show above the runner's head, so their height follows the body type.
	/// </summary>
	public void heightAdjustToFenotype(FenotypeType fenotype){
		pointsHeight = 1f + 0.25f * (int)fenotype;
	}
}
