/*
 * Goalkeeper behaviour with enums for animation states, directions and heights, plus transforms
 * marking the goal zone and jump thresholds. It disables itself on Awake. Restart moves the keeper
 * back to initial_position. Action and Update have empty bodies, so this component moves the
 * keeper only through Restart.
 */
using UnityEngine;

public class goal_keeper_behaviour : MonoBehaviour {
    //-----------------------------------------------------------
    //						ENUM DEFINITION
    //-----------------------------------------------------------

    public enum GK_Status { waiting };

    /// <summary>
    /// Animation states: idle, walking to either side, and grabs while standing, down, up, or
    /// jumping low, middle or high to the left or right.
    /// </summary>
    public enum Type_Animation_GK { idle, walk_left, walk_right, 
                                        grab_stand, grab_down, grab_up, grab_lowjump_left, grab_middlejump_left, grab_highjump_left,
                                        grab_lowjump_right, grab_middlejump_right, grab_highjump_right};

    public enum Type_GK_Direction { none, left, right };

    public enum Type_GK_Height { low, medium, high };

    //-----------------------------------------------------------
    //						PUBLIC VARIABLES     
    //-----------------------------------------------------------

    public Transform goal_keeper;
    public Transform goal_keeper_hands_gizmo;
    public Transform initial_position;	//Indicates the place where the goal keeper starts at the begining of each formation

    public Transform goal_zone_top_left;
    public Transform goal_zone_bottom_right;

    public Animation anim;
    public string[] animations;

    /// <summary>
    /// Transforms whose positions mark the horizontal jump distance and the three height levels for
    /// choosing a grab.
    /// </summary>
    public Transform x_distance_to_jump;
    public Transform y_distance_to_high;
    public Transform y_distance_to_medium;
    public Transform y_distance_to_low;

    public AnimationCurve jump_curve;
    /// <summary>
    /// Timing values for walking and jumping grabs, with jump_curve as their easing curve.
    /// </summary>
    public float seconds_unit_to_grab_walking;
    public float seconds_to_grab_jumping;
    //-----------------------------------------------------------
    //						PRIVATE VARIABLES     
    //-----------------------------------------------------------	

    GK_Status status;

    //Counter to do the ball movement            
    private float accumulated_time;

    private float time_multiplier;

    Type_Animation_GK gk_animation;

    //-----------------------------------------------------------
    //						INTIALIZATION METHODS     
    //-----------------------------------------------------------	

    void Awake()
    {
        //Enabled = false, this behaviour is activated when is need it.
        enabled = false;
    }

    public void Restart()
    {
        // Puts the keeper at the start position of each formation.
        goal_keeper.position = initial_position.position;
    }

    //-----------------------------------------------------------
    //						COMM WITH OTHER SCRIPTS     
    //-----------------------------------------------------------
    public void Action(float x_effect_size, Vector3 destiny, float seconds_to_reach)
    {
    }

    //-----------------------------------------------------------
    //						UNITY RUNTIME METHOD
    //-----------------------------------------------------------	

    void Update()
    {

    }
}
