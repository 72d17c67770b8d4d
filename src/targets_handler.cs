/*
 * Places the minigame's three targets (tiny, medium and big, in that index order) and tests the
 * ball against them. CreateTargetsList draws random, spaced-out positions for each round into an
 * SSGTargetsList. ShowSet replaces the current targets with fresh instances at one round's
 * positions. CheckHit returns the first target within its hit distance, together with its score.
 * Awake allocates the three-slot arrays that ShowSet and CheckHit index.
 */
using System;
using UnityEngine;


public class targets_handler : MonoBehaviour {

	public Transform parent_surface;
	public Transform depth;
	public float min_distance_among_targets=3;

	GameObject[] targets;

	public Transform appearing_region_top_left;
	public Transform appearing_region_bottom_right;


	/// <summary>
	/// Per-type inset from the appearing region's edges in x and y, so a target of that size stays
	/// inside the region.
	/// </summary>
	public Vector2[] correction_per_type;

 
	/// <summary>
	/// These arrays are indexed like targets: 0 tiny, 1 medium, 2 big.
	/// </summary>
	public float[] hit_distance;
	public GameObject[] target_type;
	public float[] score_per_type;

	Vector3[] last_positions;

	void Awake()
	{
		targets=new GameObject[3];
		last_positions=new Vector3[3];
	}
	public void ShowSet(SSGTargetsList list, int index)
	{
	
		// Old targets are destroyed first, so each round shows exactly one target per type.
		foreach (GameObject go in targets) {
			Destroy(go);
		}

		targets[0]= Instantiate(target_type[0]) as GameObject;
		targets[0].transform.parent=parent_surface;
		targets[0].transform.position=GetPositionFromList(list,Type_Target.tiny,index);

		targets[1]= Instantiate(target_type[1]) as GameObject;
		targets[1].transform.parent=parent_surface;
		targets[1].transform.position=GetPositionFromList(list,Type_Target.medium,index);

		targets[2]= Instantiate(target_type[2]) as GameObject;
		targets[2].transform.parent=parent_surface;
		targets[2].transform.position=GetPositionFromList(list,Type_Target.big,index);


		
		
	}

	public Vector4 CheckHit(Transform ball_position)
	{
		
		// Tests tiny, then medium, then big, so when reaches overlap the smaller target wins. The
		// returned w is that target's score, and Vector4.zero means a miss.
		for (int i =0; i < targets.Length; i++) {
			if(Vector3.Distance(ball_position.position, targets[i].transform.position)<=hit_distance[i])
			{
				Debug.LogError("Hitted : "+i);
					return new Vector4(targets[i].transform.position.x,targets[i].transform.position.y,targets[i].transform.position.z,score_per_type[i]);
			}
		
		}
		return Vector4.zero;
	}

	public Vector3 GetTargetPosition(Type_Target type)
	{
		// The enum value is used directly as the slot index.
		return targets[(int)type].transform.position;

	}

	public Vector3 GetPositionFromList(SSGTargetsList list,Type_Target type,int index)
	{

		Vector3 returned_position=new Vector3();

		switch (type) {
		case Type_Target.tiny:
			// The lists hold boxed floats, so each cast unboxes one value. index must be below the
			// number of rounds added.
			returned_position=new Vector3((float)list.list_tiny_x[index],(float)list.list_tiny_y[index],(float)list.list_tiny_z[index]);
			break;
		case Type_Target.medium:
			returned_position=new Vector3((float)list.list_medium_x[index],(float)list.list_medium_y[index],(float)list.list_medium_z[index]);
			break;
		case Type_Target.big:
			returned_position=new Vector3((float)list.list_big_x[index],(float)list.list_big_y[index],(float)list.list_big_z[index]);
			break;
		
		}





		return returned_position;
	}

	public SSGTargetsList CreateTargetsList(int total_number_or_rounds)
	{
		SSGTargetsList list=new SSGTargetsList();


		for (int i =0; i < total_number_or_rounds;i++) {

			Vector3[] rand_positions=GetRandomPositions();

				list.AddSet(rand_positions[0],rand_positions[1],rand_positions[2]);

		}

		return list;


	}
	


	   Vector3[] GetRandomPositions()
	{
		bool empalme=true;
		Vector3 validated_pos;
		float x,y;
		Vector3[] validated_pos_array=new Vector3[3];

		// Each target is redrawn until it lies at least min_distance_among_targets from every
		// target already placed.
		for (int i=0; i<3; i++) {

			empalme=true;

			while(empalme)
			{
			// For example, a region x from 0 to 10 with a correction of 1 draws x between 1 and 9.
			// For y, top_left supplies the upper bound.
			x=UnityEngine.Random.Range(appearing_region_top_left.position.x+correction_per_type[i].x,appearing_region_bottom_right.position.x-correction_per_type[i].x);

			y=UnityEngine.Random.Range(appearing_region_bottom_right.position.y+correction_per_type[i].y,appearing_region_top_left.position.y-correction_per_type[i].y);

			// All targets lie on depth's z plane.
			validated_pos=new Vector3(x,y,depth.position.z);

				empalme=false;



			if(i>0)
				{
					if(Vector3.Distance(validated_pos,validated_pos_array[0])<min_distance_among_targets)
					empalme=true;
			}
				
			if(i>1)
			{
				if(Vector3.Distance(validated_pos,validated_pos_array[1])<min_distance_among_targets)
					empalme=true;



			}

				if(!empalme)
				{
					switch (i) {
						case 0:

						validated_pos_array[0]=validated_pos;

							break;
						case 1:

						validated_pos_array[1]=validated_pos;
							break;
							case 2:

						validated_pos_array[2]=validated_pos;
							break;
					
					}
	
				}

			}
		}
		return validated_pos_array;
		}

}
