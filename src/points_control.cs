using UnityEngine;

/// <summary>
/// The runner's points; total decides the winner when both runners finish, and the score handler
/// shows them as the player's score (player 1 for the local board, player 2 for the other).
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

	public void addPoints(float points){
		total += points;
		if (transform.parent.GetComponent<game_control>().playerConnection == PlayerConnectionType.local)
			scoreHandler.GetComponent<ScoreHandler>().IncreaseScore(Type_TurnGame_Current_Player.player1, points);
		else
			scoreHandler.GetComponent<ScoreHandler>().IncreaseScore(Type_TurnGame_Current_Player.player2, points);
	}
}
