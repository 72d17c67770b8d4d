/*
 * Fills one ranking row with position, player name and score, and colors the row blue when the
 * name matches the stored nickname.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCFG : MonoBehaviour {

	public 	Text Position;
	public 	Text Player;
	public 	Text Score;

	public Color blueColor = new Color(0.0666f,0.3608f,0.5843f);

	public void SetCFG (string pos, string ply, string score){
		Position.text = pos;
		Player.text = ply;
		Score.text = score;

		// Matching is an exact string comparison; rows that don't match keep the Text colors they
		// already had.
		if(GameOptions.GetNickName() == ply){
			Position.color = blueColor;
			Player.color = blueColor;
			Score.color = blueColor;
		}
	}
}
