/*
 * Holds a goalkeeper's Animation and idle clip name, and shows or hides a player-index marker.
 * ShowPlayerIndex activates the marker, tints its material with player 1's colour for index 0 or
 * player 2's for any other index, then runs its action.
 */
using UnityEngine;

public class GoalKeeperData : MonoBehaviour {

	//animation
	public Animation anim;
	
	public string idle_anim;
	public PC_Action show_player_index_action;
	
	public void ShowPlayerIndex(int player_index) { 
		this.show_player_index_action.gameObject.SetActive (true);
		if (player_index == 0) {
			this.show_player_index_action.renderer.material.color = GameOptions.color_player_1;
		} else {
			this.show_player_index_action.renderer.material.color = GameOptions.color_player_2;					
		}
		this.show_player_index_action.ExecuteGeneric ();
	}
	public void HidePlayerIndex() {
		this.show_player_index_action.gameObject.SetActive (false);					
	}
	
	public Animation GetAnimation() {
		return this.anim;
	}
	
	public string GetIdleAnim() {
		return this.idle_anim;
	}
}
