/*
 * Inspector-filled profile of a player character: five gameplay stats, a skill-game points
 * template, animation clip names, hit-timing values and a player-index marker, read through
 * getters. Most methods return one field unchanged; totalStats and GetAnimationVelocity compute
 * values, and ShowPlayerIndex and HidePlayerIndex drive the marker.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour {


	//animation
	public Animation anim;
	
	//	GAMEPLAY STATS
	public int agility;
	public int precision;
	public int technique;
	public int power;
	public int mental;

	/// <summary>
	/// STANDARD is the initializer value; a serialized value set on the component takes its place.
	/// </summary>
	public Type_SkillGame_Points_Template SG_points_template = Type_SkillGame_Points_Template.STANDARD;

	/// <summary>
	/// Plain int sum of the five stats with no clamping or weighting, e.g. 10+20+30+40+50 gives
	/// 150.
	/// </summary>
	public int totalStats(){
		return this.agility + this.precision + this.technique + this.power + this.mental;
	}
	
	public string sex;
	public int number;
	
	//animations
	public string idle_anim;
	public string walk_anim;

	public string fast_idle_anim;
	public string fast_shoot_anim;
	public float fast_hitting_anim_percent_hit;

	public string goal_anim;
	public string fail_anim;

	public string special_animation;

	//skill shot signals
	public string skill_start;
	public string skill_leftFoot;
	public string skill_rightFoot;
	public string skill_leftFootFar;
	public string skill_rightFootFar;
	public string skill_leftKnee;
	public string skill_rightKnee;
	public float[] skillAnimationsPercentsHit;

	//animations
	public string target_game_hitting_anim;
	public string target_game_hitting_anim_v2;
	public float target_game_hitting_anim_percent_hit;
	public float target_game_hitting_anim_percent_hit_v2;

	public string special_shoot;

	public PC_Action show_player_index_action;

	/// <summary>
	///Select animation for Player
	/// </summary>
	/// 
	public string run;//1
	public string runJump;//2
	public string runFail;//3
	public string runDown;//4
	public string runDownHIT;//5

	//NUEVAS ANIMACIONES
	public string[] GetAnimationVelocity(){ 

		// A new array is built on every call, so a caller changing its elements does not alter the
		// fields; index 0 is run and index 4 runDownHIT, in the order the numbered field comments
		// give.
		string[] array_Velocity = new string[5]{	run, runJump, runFail, runDown, runDownHIT};
		return array_Velocity;													
	}

	public string GetSpecialAnim(){ 
		return special_animation;
	}
	public Animation GetAnimation() {
		return this.anim;
	}
	
	public string GetSS() {
		return this.special_shoot;
	}
	
	public string GetIdleAnim() {
		return this.idle_anim;
	}
	
	public string GetWalkAnim() {
		return this.walk_anim;
	}
	
	public string GetFastIdleAnim() {
		return this.fast_idle_anim;
	}
	public string GetFastShootAnim() {
		return this.fast_shoot_anim;
	}
	public float GetFastHittingPercent() {
		return this.fast_hitting_anim_percent_hit;
	}
	
	public string GetTargetBallHittingAnim() {
		return this.target_game_hitting_anim;
	}

	public string GetTargetBallHittingAnimV2() {
		return this.target_game_hitting_anim_v2;
	}
	
	public string GetGoalAnim() {
		return this.goal_anim;
	}
	
	public string GetFailAnim() {
		return this.fail_anim;
	}

	public string getSkillStartAnimation(){
		return this.skill_start;
	}
	
	public string getSkillLeftFootAnimation(){
		return this.skill_leftFoot;
	}
	
	public string getSkillRightFootAnimation(){
		return this.skill_rightFoot;
	}
	
	public string getSkillLeftFootFarAnimation() {
		return this.skill_leftFootFar;
	}
	public string getSkillRightFootFarAnimation() {
		return this.skill_rightFootFar;
	}
	public string getSkillLeftKneeAnimation() {
		return this.skill_leftKnee;
	}
	public string getSkillRightKneeAnimation() {
		return this.skill_rightKnee;
	}
	
	public float GetTargetBallHittingPercent() {
		return this.target_game_hitting_anim_percent_hit;
	}
	public float GetTargetBallHittingPercentV2() {
		return this.target_game_hitting_anim_percent_hit_v2;
	}
	
	public void ShowPlayerIndex(int player_index) { 
		// Index 0 takes player 1's colour; every other value, negatives included, takes player
		// 2's.
		if (player_index == 0) {
			this.show_player_index_action.renderer.material.color = GameOptions.color_player_1;
		} else {
			this.show_player_index_action.renderer.material.color = GameOptions.color_player_2;					
		}
		// Runs the marker's action only after its material colour is set.
		this.show_player_index_action.ExecuteGeneric ();
	}
	public void HidePlayerIndex() {
		// Deactivates the marker's object but leaves its material colour as ShowPlayerIndex set
		// it.
		this.show_player_index_action.gameObject.SetActive (false);					
	}


	//-------------stats
	public int GetPlayerAgility() {
		// Stat getters return the raw serialized values, the same five that totalStats adds.
		return this.agility;
	}
	
	public int GetPlayerPrecision() {
		return this.precision;
	}
	
	public int GetPlayerTechnique() {
		return this.technique;	
	}
	
	public int GetPlayerPower() {
		return this.power;
	}
	
	public int GetPlayerMental() {
		return this.mental;
	}
}
