/*
 * Converts between points in the goal mouth and nine aim directions, and decides whether a
 * goalkeeper's dive stops a shot. Three inspector arrays of transforms form a 3×3 grid, rows up,
 * center and down, columns left, center and right, which InitDefenseGizmos gathers into
 * defense_gizmos; the position methods read that grid, so it must run first.
 * GoalPositionToDirection snaps a point to its nearest cell, GoalDirectionToPosition does the
 * reverse, and GetRandomShootDefenseDirection picks any cell. CheckGKResult routes a shot
 * direction and a keeper direction to a catch table for the keeper's level.
 */
using UnityEngine;
using System;

public class NetGKGameControl : NetGameControl {

	/// <summary>
	/// Each row must hold at least three transforms, since the grid lookups read indices 0 to 2;
	/// here index 0 is upper-left, 1 up and 2 upper-right.
	/// </summary>
	public Transform[] defense_gizmos_up;
	/// <summary>
	/// Middle row: left, center, right.
	/// </summary>
	public Transform[] defense_gizmos_center;
	/// <summary>
	/// Bottom row: lower-left, down, lower-right.
	/// </summary>
	public Transform[] defense_gizmos_down;
	
	/// <summary>
	/// Rows stay null until InitDefenseGizmos stores references to the three public arrays; being
	/// references, later element changes in those arrays show here too.
	/// </summary>
	private Transform[][] defense_gizmos = new Transform[3][];
	/// <summary>
	/// Scratch value overwritten on every comparison in GoalPositionToDirection; it holds nothing
	/// useful between calls.
	/// </summary>
	private float dist;



	/// <summary>
	/// Must run before either position method; otherwise defense_gizmos[i] is null and indexing it
	/// throws NullReferenceException.
	/// </summary>
	public void InitDefenseGizmos() {
		this.defense_gizmos [0] = this.defense_gizmos_up;
		this.defense_gizmos [1] = this.defense_gizmos_center;
		this.defense_gizmos [2] = this.defense_gizmos_down;
	}

	/// <summary>
	/// Shoots the last check defense result.
	/// </summary>
	/// <param name="shooter_target">Shooter target.</param>
	/// <param name="prob_stop_center_and_down">Prob stop center and down.</param>
	public virtual void ShootLast_CheckDefenseResult(Vector3 shooter_target, float prob_stop_center_and_down) {
	
	}



	/// <summary>
	/// Goals the position to direction.
	/// </summary>
	/// <returns>The position to direction.</returns>
	/// <param name="position">Position.</param>
	public Type_Goal_Direction GoalPositionToDirection(Vector3 position) {
		// Every row and column pair the scan can produce hits a case below, so this default is
		// always replaced.
		Type_Goal_Direction ret_dir = Type_Goal_Direction.center;
		
		
		// Starting at infinity lets the first gizmo's finite distance become the current nearest.
		float min_dist = float.PositiveInfinity;
		
		int nearest_row = 0;
		int nearest_column = 0;
		
		// Row-major scan of all nine cells; the strict < keeps the earlier cell on a tie, so a
		// point exactly between up and upright reports up.
		for (int i=0; i<3; i++) {
			for (int j=0; j<3; j++) {
				dist = Vector3.Distance(position, this.defense_gizmos[i][j].position);
				if(dist < min_dist) {
					min_dist = dist;
					nearest_row = i;
					nearest_column = j;
				}
			}
		}
		
		// The row picks the band and the column the side, e.g. row 0, column 2 gives upright and
		// row 2, column 0 gives downleft.
		switch(nearest_row) {
		case 0:
			switch(nearest_column) {
			case 0:
				ret_dir = Type_Goal_Direction.upleft;
				break;
			case 1:
				ret_dir = Type_Goal_Direction.up;
				break;
			case 2:
				ret_dir = Type_Goal_Direction.upright;
				break;
			}
			break;
		case 1:
			switch(nearest_column) {
			case 0:
				ret_dir = Type_Goal_Direction.left;
				break;
			case 1:
				ret_dir = Type_Goal_Direction.center;
				break;
			case 2:
				ret_dir = Type_Goal_Direction.right;
				break;
			}
			break;
		case 2:
			switch(nearest_column) {
			case 0:
				ret_dir = Type_Goal_Direction.downleft;
				break;
			case 1:
				ret_dir = Type_Goal_Direction.down;
				break;
			case 2:
				ret_dir = Type_Goal_Direction.downright;
				break;
			}
			break;
		}
		
		return ret_dir;
	}


	/// <summary>
	/// Goals the direction to position.
	/// </summary>
	/// <returns>The direction to position.</returns>
	/// <param name="dir">Dir.</param>
	public Vector3 GoalDirectionToPosition(Type_Goal_Direction dir) {
		// Stays the zero vector if dir matches none of the nine cases.
		Vector3 ret_pos = new Vector3 ();
		// Each case reads the cell that GoalPositionToDirection labels with the same direction,
		// so, with distinct gizmo positions, converting a direction to a position and back returns
		// it unchanged.
		switch (dir) {
		case Type_Goal_Direction.center:
			ret_pos = this.defense_gizmos[1][1].position;
			break;
		case Type_Goal_Direction.up:
			ret_pos = this.defense_gizmos[0][1].position;
			break;
		case Type_Goal_Direction.upright:
			ret_pos = this.defense_gizmos[0][2].position;
			break;
		case Type_Goal_Direction.right:
			ret_pos = this.defense_gizmos[1][2].position;
			break;
		case Type_Goal_Direction.downright:
			ret_pos = this.defense_gizmos[2][2].position;
			break;
		case Type_Goal_Direction.down:
			ret_pos = this.defense_gizmos[2][1].position;
			break;
		case Type_Goal_Direction.downleft:
			ret_pos = this.defense_gizmos[2][0].position;
			break;
		case Type_Goal_Direction.left:
			ret_pos = this.defense_gizmos[1][0].position;
			break;
		case Type_Goal_Direction.upleft:
			ret_pos = this.defense_gizmos[0][0].position;
			break;
		}
		return ret_pos;
	}
	
	/// <summary>
	/// Gets the random shoot defense direction.
	/// </summary>
	/// <returns>The random shoot defense direction.</returns>
	public Type_Goal_Direction GetRandomShootDefenseDirection() {
		// The int overload of Random.Range excludes its maximum, giving 0 to 8, so each of the
		// nine directions has a 1 in 9 chance.
		int random_index = UnityEngine.Random.Range (0, 9);
		Type_Goal_Direction ret_gd = Type_Goal_Direction.center;
		// Indices follow center and then the ring from up clockwise, not the grid's row order; the
		// mapping is still one-to-one.
		switch (random_index) {
		case 0:
			ret_gd = Type_Goal_Direction.center;
			break;
		case 1:
			ret_gd = Type_Goal_Direction.up;
			break;
		case 2:
			ret_gd = Type_Goal_Direction.upright;
			break;
		case 3:
			ret_gd = Type_Goal_Direction.right;
			break;
		case 4:
			ret_gd = Type_Goal_Direction.downright;
			break;
		case 5:
			ret_gd = Type_Goal_Direction.down;
			break;
		case 6:
			ret_gd = Type_Goal_Direction.downleft;
			break;
		case 7:
			ret_gd = Type_Goal_Direction.left;
			break;
		case 8:
			ret_gd = Type_Goal_Direction.upleft;
			break;
		}
		return ret_gd;
	}

	/// <summary>
	/// Checks the GK result.
	/// </summary>
	/// <returns>The GK result.</returns>
	/// <param name="s_d">S_d.</param>
	/// <param name="gk_d">Gk_d.</param>
	/// <param name="gk_type">Gk_type.</param>
	public GK_result CheckGKResult(Type_Goal_Direction s_d, Type_Goal_Direction gk_d, Type_GoalKeeper gk_type){
		// Returned as constructed when gk_type matches none of the three levels.
		GK_result gk_res = new GK_result();
		// All three tables catch only when shot and keeper directions share a grid column, and
		// each level's catching pairs include the previous level's; with a uniformly random keeper
		// direction, a shot is stopped 1, 2 or 3 times in 9 for levels 1 to 3.
		switch (gk_type) {
		case Type_GoalKeeper.level1:
			gk_res = CheckGKResultLV1 (s_d, gk_d);
			break;
		case Type_GoalKeeper.level2:
			gk_res = CheckGKResultLV2 (s_d, gk_d);
			break;
		case Type_GoalKeeper.level3:
			gk_res = CheckGKResultLV3 (s_d, gk_d);
			break;
		}
		return gk_res;
	}

	/// <summary>
	/// Checks the GK result LV1.
	/// </summary>
	/// <returns>The GK result LV1.</returns>
	/// <param name="s_d">S_d.</param>
	/// <param name="gk_d">Gk_d.</param>
	public GK_result CheckGKResultLV1(Type_Goal_Direction s_d, Type_Goal_Direction gk_d){
		GK_result gk_res = new GK_result();

		// Only an exact match catches, and always at max quality; e.g. shot up with keeper center
		// leaves the result as constructed.
		if (s_d == gk_d) {
			gk_res.catches_ball = true;
			gk_res.max_quality = true;
		}

		return gk_res;
	}

	/// <summary>
	/// Checks the GK result LV2.
	/// </summary>
	/// <returns>The GK result LV2.</returns>
	/// <param name="s_d">S_d.</param>
	/// <param name="gk_d">Gk_d.</param>
	public GK_result CheckGKResultLV2(Type_Goal_Direction s_d, Type_Goal_Direction gk_d){
		GK_result gk_res = new GK_result();

		// Per shot, the exact keeper direction catches at max quality and one other in the same
		// column catches without it; the pairs are not mirrored, as shot up is stopped by keeper
		// center but shot center is not stopped by keeper up.
		switch (s_d) {
		case Type_Goal_Direction.center:
			switch (gk_d){
			case Type_Goal_Direction.center:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.down:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.up:
			switch (gk_d){
			case Type_Goal_Direction.up:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.center:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.upright:
			switch (gk_d){
			case Type_Goal_Direction.upright:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.right:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.right:
			switch (gk_d){
			case Type_Goal_Direction.right:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.downright:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.downright:
			switch (gk_d){
			case Type_Goal_Direction.downright:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.upright:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		// A down shot's second catching direction is up, and likewise upright and upleft serve
		// downright and downleft.
		case Type_Goal_Direction.down:
			switch (gk_d){
			case Type_Goal_Direction.down:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.up:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;
			}
			break;
		case Type_Goal_Direction.downleft:
			switch (gk_d){
			case Type_Goal_Direction.downleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.upleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.left:
			switch (gk_d){
			case Type_Goal_Direction.left:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.downleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;
			}
			break;
		case Type_Goal_Direction.upleft:
			switch (gk_d){
			case Type_Goal_Direction.upleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.left:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		}
		
		return gk_res;
	}

	/// <summary>
	/// Checks the GK result LV3.
	/// </summary>
	/// <returns>The GK result LV3.</returns>
	/// <param name="s_d">S_d.</param>
	/// <param name="gk_d">Gk_d.</param>
	public GK_result CheckGKResultLV3(Type_Goal_Direction s_d, Type_Goal_Direction gk_d){
		GK_result gk_res = new GK_result();
		
		// Any keeper direction in the shot's grid column catches, the exact one at max quality and
		// the other two without; e.g. shot left is stopped by left at max quality, or by downleft
		// or upleft.
		switch (s_d) {
		case Type_Goal_Direction.center:
			switch (gk_d){
			case Type_Goal_Direction.center:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.down:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.up:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.up:
			switch (gk_d){
			case Type_Goal_Direction.up:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.center:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;
			case Type_Goal_Direction.down:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.upright:
			switch (gk_d){
			case Type_Goal_Direction.upright:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.right:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.downright:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;
			}
			break;
		case Type_Goal_Direction.right:
			switch (gk_d){
			case Type_Goal_Direction.right:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.downright:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.upright:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;
			}
			break;
		case Type_Goal_Direction.downright:
			switch (gk_d){
			case Type_Goal_Direction.downright:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.right:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.upright:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.down:
			switch (gk_d){
			case Type_Goal_Direction.down:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.center:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.up:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.downleft:
			switch (gk_d){
			case Type_Goal_Direction.downleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.left:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.upleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			}
			break;
		case Type_Goal_Direction.left:
			switch (gk_d){
			case Type_Goal_Direction.left:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.downleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.upleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;

			}
			break;
		case Type_Goal_Direction.upleft:
			switch (gk_d){
			case Type_Goal_Direction.upleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = true;
				break;
			case Type_Goal_Direction.left:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;	
			case Type_Goal_Direction.downleft:
				gk_res.catches_ball = true;
				gk_res.max_quality = false;
				break;

			}
			break;
		}
		return gk_res;
	}
}
