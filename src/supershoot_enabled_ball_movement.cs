/*
 * Extends the ball interface with the kinds of super shot and an empty virtual SuperShoot hook.
 * Subclasses override it to move the ball from a start point to a destination in the chosen style.
 */
using UnityEngine;

public class supershoot_enabled_ball_movement :generic_ball_movement {

	//-----------------------------------------------------------
	//				TYPES OF SUPER SHOOT
	//-----------------------------------------------------------	

	public enum Type_SuperShoot_Type {fire_shoot, mirage_shoot, sonic_shoot, hover_shoot, pinpoint_shoot};

	//-----------------------------------------------------------
	//						COMM WITH OTHER SCRIPTS     
	//-----------------------------------------------------------	
	public virtual void SuperShoot(Type_SuperShoot_Type type_shoot, Vector3 initial_pos, Vector3 destiny_pos)
	{
		
	}
}
