/*
 * Base ball interface used by shoot_control, GoalKeeper and the network controllers. Only
 * SetGoalKeeperToCall does anything here. The rest are no-op hooks: CanBeCatched returns false and
 * ActivateSuperShootAnimation returns 0 until a subclass overrides them.
 */
using UnityEngine;

public class generic_ball_movement : MonoBehaviour {
	
	//-----------------------------------------------------------
	//						PUBLIC VARIABLES     
	//-----------------------------------------------------------	
	
	public GoalKeeper gk_player;
	
	//-----------------------------------------------------------
	//						COMM WITH OTHER SCRIPTS     
	//-----------------------------------------------------------	
	
	public void SetGoalKeeperToCall(GoalKeeper gk)
	{
		gk_player = gk;
	}

	public virtual void SetBallHittingCharacter(Animation animat, string hitting_animation_name, string idle_animation_name, string goal_anim,
	                                     string fail_anim, float anim_percent_to_hit)
	{

	}

	public virtual void MoveToDestiny(bool u_anchor, Vector3 initial_pos, Vector3 anchor_pos, Vector3 destiny_pos, float seconds_to_complete)
	{

	}

	public virtual void GoalKeeperCatchsBall()
	{

	}
	
	public virtual bool CanBeCatched()
	{
		return false;	
	}
	
	public virtual void BallHittedByGoalKeeper()
	{
		
	}

	/// <summary>
	/// The returned value is used as the animation length in seconds, which the caller sends over
	/// the network.
	/// </summary>
	public virtual float ActivateSuperShootAnimation()
	{
		return 0;
	}
	
	public virtual void SetNetShootResult(Type_MGShoot_Result result, float seconds_to_result)
	{
		
	}
}
