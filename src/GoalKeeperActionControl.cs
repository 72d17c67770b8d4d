/*
 * Unity component whose GetActionReady accepts the goalkeeper's vertical and horizontal input.
 */
using UnityEngine;

public class GoalKeeperActionControl : MonoBehaviour {

	public void GetActionReady(Type_GoalKeeper_Vertical_Input vertical_input, Type_GoalKeeper_Horizontal_Input horizontal_input)
    {

    }
}
