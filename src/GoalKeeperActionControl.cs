using UnityEngine;

public class GoalKeeperActionControl : MonoBehaviour {

	public void GetActionReady(Type_GoalKeeper_Vertical_Input v_i, Type_GoalKeeper_Horizontal_Input h_i)
    {

    }
}
