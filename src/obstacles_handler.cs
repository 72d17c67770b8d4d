/*
 * Generates and applies the layout for each round. CreateObstaclesList fills an MGRoundsConfig
 * with a random shooter position per round. It turns on the goalkeeper and up to three obstacles
 * once the round index passes the given thresholds. ShowSet reads one round back, places the
 * shooter and obstacles, and activates only the items in use. CheckHit tests a straight shot line
 * against the active obstacles.
 */
using UnityEngine;
public class obstacles_handler : MonoBehaviour {
public Transform parent_surface,appearing_region_far_left,appearing_region_close_right;
public Transform shooter_structure;
public Transform shooting_top_left;
public Transform shooting_bottom_right;
public Transform base_height;
public  GameObject goal_keeper;
public GameObject[] obstacles;
Vector3[] last_positions;
/// <summary>
/// The minimum spacing between obstacles when GetRandomPositions places them.
/// </summary>
public float min_distance_among_targets=2;
/// <summary>
/// How close a point of the shot line must come to an obstacle to count as a hit.
/// </summary>
public float min_distance_to_hit_obstacle=1.5f;

void Awake()
{
	for(int i=0;i<obstacles.Length;i++)
		obstacles[i].SetActive(false);
	last_positions=new Vector3[3];
}

public void SetGoalKeeper(GameObject gk)
{
	goal_keeper=gk;
}
public void ShowSet(MGRoundsConfig list,int index)
{
	if(UseGoalKeeper(list,index))
		goal_keeper.SetActive(true);
	else
		goal_keeper.SetActive(false);
	shooter_structure.transform.position=GetPositionFromList (list,-1,index);
	obstacles[0].transform.position=GetPositionFromList (list,0,index);
	// GetRandomPositions returns Vector3.zero for an unused obstacle, so that obstacle is hidden.
	if(obstacles[0].transform.position==Vector3.zero)
		obstacles[0].SetActive(false);
	else
		obstacles[0].SetActive(true);
	obstacles[1].transform.position=GetPositionFromList (list,1,index);
	if(obstacles[1].transform.position==Vector3.zero)
		obstacles[1].SetActive(false);
	else
		obstacles[1].SetActive(true);
	obstacles[2].transform.position=GetPositionFromList (list,2,index);
	if(obstacles[2].transform.position==Vector3.zero)
		obstacles[2].SetActive(false);
	else
		obstacles[2].SetActive(true);
}
public bool UseGoalKeeper(MGRoundsConfig list,int index)
{
	// ArrayList entries are unboxed by cast, so goalkeeper_use must hold ints, as
	// CreateObstaclesList adds them.
	if((int)list.goalkeeper_use[index]==1)
		return true;
	else return false;
}

/// <summary>
/// obstacle_index -1 selects the shooter and 0 to 2 select the obstacles. Any other value, like an
/// unused obstacle, yields a zero vector. The y coordinate always comes from base_height.
/// </summary>
public Vector3 GetPositionFromList(MGRoundsConfig list,int obstacle_index,int index)
{
	Vector3 vec=new Vector3();
	switch(obstacle_index)
	{
	case -1:
		vec=new Vector3((float)list.shooter_position_x[index],base_height.position.y,(float)list.shooter_position_z[index]);
		break;
	case 0:
		if((int)list.obstacle1_use[index]==1)
			vec=new Vector3((float)list.obstacle1_position_x[index],base_height.position.y,(float)list.obstacle1_position_z[index]);
		else
			return Vector3.zero;
		break;
	case 1:
		if((int)list.obstacle2_use[index]==1)
			vec=new Vector3((float)list.obstacle2_position_x[index],base_height.position.y,(float)list.obstacle2_position_z[index]);
	  	else
			return Vector3.zero;
		break;
	case 2:
		if((int)list.obstacle3_use[index]==1)
			vec=new Vector3((float)list.obstacle3_position_x[index],base_height.position.y,(float)list.obstacle3_position_z[index]);
		else
			return Vector3.zero;
		break;
	}
	return vec;
}


/// <summary>
/// An item is used in round i only when i is strictly greater than its threshold. Example:
/// round_obstacle1 2 leaves rounds 0 to 2 empty and places obstacle 1 from round 3. Obstacle 2 is
/// checked only inside obstacle 1's branch, and obstacle 3 only inside obstacle 2's.
/// </summary>
public MGRoundsConfig CreateObstaclesList(int total_number_or_rounds,int round_obstacle1,int round_obstacle2,int round_obstacle3,int round_goalkeeper,int round_goalkeeper_active)
{
	MGRoundsConfig list=new MGRoundsConfig();
	Vector3 shooter;
	Vector3[] objetives;
	for(int i=0;i<total_number_or_rounds;i++)
	{
		shooter=GetRandomPositionShooter();
		list.shooter_position_x.Add(shooter.x);
		list.shooter_position_z.Add(shooter.z);

		if(i>round_goalkeeper)
		{
			list.goalkeeper_use.Add(1);
			// GetRandomPositionGK returns 0, so every stored goalkeeper position is 0.
			list.goalkeeper_position.Add(GetRandomPositionGK());
		}
		else
		{
			list.goalkeeper_use.Add(0);
			list.goalkeeper_position.Add(0);
		}

		if(i>round_obstacle1)
		{
			list.obstacle1_use.Add(1);
			// One call yields three mutually spaced positions. The round uses as many of them as
			// it needs.
			objetives=GetRandomPositions();
			list.obstacle1_position_x.Add(objetives[0].x);
			list.obstacle1_position_z.Add(objetives[0].z);
			if(i>round_obstacle2)
			{
				list.obstacle2_use.Add(1);
				list.obstacle2_position_x.Add(objetives[1].x);
				list.obstacle2_position_z.Add(objetives[1].z);
				if(i>round_obstacle3)
				{
					list.obstacle3_use.Add(1);
					list.obstacle3_position_x.Add(objetives[2].x);
					list.obstacle3_position_z.Add(objetives[2].z);
				}
				else
				{
					// Unused slots still get zeros, so every list keeps one entry per round.
					list.obstacle3_use.Add(0);
					list.obstacle3_position_x.Add(0);
					list.obstacle3_position_z.Add(0);
					
				}
			}
			else
			{
				list.obstacle2_use.Add(0);
				list.obstacle2_position_x.Add(0);
				list.obstacle2_position_z.Add(0);

				list.obstacle3_use.Add(0);
				list.obstacle3_position_x.Add(0);
				list.obstacle3_position_z.Add(0);

			}
		}
		else
		{
			list.obstacle1_use.Add(0);
			list.obstacle1_position_x.Add(0);
			list.obstacle1_position_z.Add(0);
			list.obstacle2_use.Add(0);
			list.obstacle2_position_x.Add(0);
			list.obstacle2_position_z.Add(0);
			list.obstacle3_use.Add(0);
			list.obstacle3_position_x.Add(0);
			list.obstacle3_position_z.Add(0);

		}
	}
	return list;
}

 float GetRandomPositionGK()
{
	return 0;
}
Vector3 GetRandomPositionShooter()
{
	// x ranges from the top-left marker to the bottom-right marker, and z from the bottom-right
	// marker to the top-left marker.
	return new Vector3(Random.Range(shooting_top_left.position.x,shooting_bottom_right.position.x),base_height.position.y,Random.Range(shooting_bottom_right.position.z,shooting_top_left.position.z));
}
public bool CheckHit(Vector3 initial,Vector3 destiny)
{
	// Samples the line from initial to destiny in steps of 0.05 and reports a hit as soon as any
	// sample lies within min_distance_to_hit_obstacle of an active obstacle. Requires at least
	// three obstacles.
	for(float t=0;t<1;t+=0.05f)
		for(int obs=0;obs<3;obs++)
			if(obstacles[obs].activeInHierarchy)
				if(Vector3.Distance(Vector3.Lerp(initial,destiny,t),obstacles[obs].transform.position)<min_distance_to_hit_obstacle)
					return true;
	return false;
}


Vector3[] GetRandomPositions ()
{
	bool cond=true;
	Vector3 ran_position;
	float x,z;
	Vector3[] targets=new Vector3[3];
	for(int i=0;i<3;i++)
	{
		cond=true;
		// Rejection sampling: draw again until the point is at least min_distance_among_targets
		// from every target already placed.
		while(cond)
		{
			x=Random.Range(appearing_region_far_left.position.x,appearing_region_close_right.position.x);
			z=Random.Range(appearing_region_close_right.position.z,appearing_region_far_left.position.z);

			ran_position=new Vector3(x,base_height.position.y,z);
		
			cond=false;
			if(i>0)
				if(Vector3.Distance(ran_position,targets[0])<min_distance_among_targets)
					cond=true;
			if(i>1)
				if(Vector3.Distance(ran_position,targets[1])<min_distance_among_targets)
					cond=true;
			// A position is stored only once it passes the spacing checks.
			if(cond==false)
			switch(i)
			{
			case 0:
				targets[0]=ran_position;
				break;
			case 1:
				targets[1]=ran_position;
				break;
			case 2:
				targets[2]=ran_position;
				break;
			}
		}
	}
	return targets;
}

}
