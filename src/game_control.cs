/*
 * Builds and runs one player's side of a two-corridor obstacle course in Unity. A local instance
 * generates a random, distance-ordered obstacle map plus distance marker, side fence and side tree
 * distances. Remote, second-local and CPU instances take the same map by reference from
 * game_control_remote. initiateOther lays out corridor x positions between the two creation gizmos
 * and places the player; for a CPU player it also turns the map into a list of timed turn, jump
 * and duck events. On each FixedUpdate, while enableUpdate is set, checkNextObstacle reads the
 * floor distance, instantiates whatever has been reached and finally reports the player's points.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Linq;


public class game_control : MonoBehaviour {
	/// <summary>
	/// Gate for FixedUpdate: while false, nothing is spawned and no end-of-course check runs.
	/// </summary>
	public bool enableUpdate=false;
	public bool showPoints = false;
	/// <summary>
	/// ArrayList of obstacleData in increasing distance order. createRandomMap fills it on the
	/// local instance, and the other instances hold the same list object, so changing it affects
	/// both sides.
	/// </summary>
	public ArrayList obstaclesMap;
	/// <summary>
	/// Position of the next map entry that has not been spawned yet; checkNextObstacle advances it
	/// by at most one per call.
	/// </summary>
	public int obstaclesMap_Index;
	/// <summary>
	/// Replaced by an empty list in setEventListLogger, which runs for local and remote
	/// connections.
	/// </summary>
	public ArrayList eventListLogger;

	/// <summary>
	/// Planned CPU actions as eventList_control entries, each pairing a trigger distance with an
	/// action, added in map order.
	/// </summary>
	public ArrayList eventListCPU;
	/// <summary>
	/// Scratch slot that holds the event most recently built before it is added to eventListCPU.
	/// </summary>
	public eventList_control eventCPU;
	/// <summary>
	/// Selects the init branch, which side of the track side objects go on, whether points go to
	/// player 1 or 2, and where the score label is drawn.
	/// </summary>
	public PlayerConnectionType playerConnection;
	/// <summary>
	/// Only its Length is read, as the exclusive upper bound when drawing object indices; with six
	/// entries the drawn indices 0–5 match the switch cases used everywhere below.
	/// </summary>
	public GameObject[] indexedObjects;
	/// <summary>
	/// Entries 0 and 1 bound the track in x; entry 0 also supplies the spawn height and depth for
	/// most objects.
	/// </summary>
	public Transform[] creation_gizmos;
	/// <summary>
	/// Parent for every spawned obstacle, marker, fence, tree and goal.
	/// </summary>
	public Transform obstacles_folder;

	private Transform leftCorridorCenter;
	private Transform rightCorridorCenter;
	
	public GameObject player;

	public GameObject floor;


	/// <summary>
	/// Last distance read from floor_behaviour.getDistance, compared against every spawn threshold.
	/// </summary>
	public float meters;
	
	//variables cuando se ha generado el nivel al instante
	public GameObject cone1_prefab;
	public GameObject cone2_prefab;
	public GameObject fence_prefab;
	public GameObject fence_tall_prefab;
	public GameObject pennant_left_prefab;
	public GameObject pennant_right_prefab;
	public GameObject distanceMarker_prefab;
	public GameObject lateralFence_prefab;
	public GameObject lateralTree_left_prefab;
	public GameObject lateralTree_right_prefab;
	public GameObject goal1player_prefab;
	public GameObject goal2players_prefab;
	/// <summary>
	/// One prefab is picked at random for each side tree.
	/// </summary>
	public GameObject[] trees_prefabs;
	
	//variables cuando el nivel se genera antes, asignando cada uno de los objetos de la escena antes de añadirlos
	public bool bigGoal;
	/// <summary>
	/// Latch that keeps the goal from being instantiated more than once after max_meters is passed.
	/// </summary>
	public bool passedThorughGoal;
	/// <summary>
	/// Ring buffers of objects handed back through the AddFree methods. A null slot means nothing
	/// is waiting at the read position.
	/// </summary>
	GameObject[] free_cones1;
	GameObject[] free_cones2;
	GameObject[] free_fences;
	GameObject[] free_fences_tall;
	/// <summary>
	/// Each kind keeps a write position used by AddFree, a read position used by its Create method,
	/// and a count of instances made, which is capped by the matching max_ field.
	/// </summary>
	int add_vector_pos_Cones1;
	int remove_vector_pos_Cones1;
	int current_number_Cones1;
	int add_vector_pos_Cones2;
	int remove_vector_pos_Cones2;
	int current_number_Cones2;
	int add_vector_pos_Fences;
	int remove_vector_pos_Fences;
	int current_number_Fences;
	int add_vector_pos_FencesTall;
	int remove_vector_pos_FencesTall;
	int current_number_FencesTall;

	/// <summary>
	/// Range for the random horizontal offset given to cone obstacles when the map is built.
	/// </summary>
	public float min_desviation_x =-4F;
	public float max_desviation_x=4F;
	/// <summary>
	/// Number of corridors. Corridor indices are drawn from 0 to this minus one, and the player
	/// setup reads fence positions 0 and 1, so the code needs at least two.
	/// </summary>
	public int max_Corridors=2;
	/// <summary>
	/// These caps set the ring buffer sizes in initiateLocal, so they must be set before it runs.
	/// </summary>
	public int max_cones1=6;
	public int max_cones2=6;
	public int max_fences=5;
	public int max_fences_tall=5;
	/// <summary>
	/// How many pennants (index 4 or 5) the map must receive before cones (index 0 or 1) may be
	/// drawn.
	/// </summary>
	public int minimun_pennants_before_cones=20;
	/// <summary>
	/// x offset for side fences: .x is added to gizmo 0 on the local side, and .y is added to the
	/// remote instance's gizmo 1 on the other side.
	/// </summary>
	public Vector2 lateralFencesMinMax=new Vector2(-8,8);
	public Vector2 lateralTreesMinMax=new Vector2(-.5F,.5F);
	/// <summary>
	/// Cone positions are the x of the boundaries between corridors; fence positions are the
	/// corridor centres. Both are filled by calculateCornersLimit.
	/// </summary>
	float[] suitablePositionsForCones;
	float[] suitablePositionsForFences;
	/// <summary>
	/// Course length in meters. Obstacles stop before it, the goal spawns on reaching it, and
	/// marker, fence and tree counts derive from it.
	/// </summary>
	public int max_meters=5000;
	/// <summary>
	/// Distance markers every 100 m, consumed in order through distanceMarkersIndex.
	/// </summary>
	public int[] distanceMarkers;
	public int distanceMarkersIndex;
	/// <summary>
	/// Side fence distances every 20 m, consumed in order through lateralFencesIndex.
	/// </summary>
	public int[] lateralFences;
	public int lateralFencesIndex;
	/// <summary>
	/// Cumulative side tree distances. lateralTreesMax_Index counts the filled slots, and
	/// checkNextObstacle stops there rather than at the array length.
	/// </summary>
	public int[] lateralTrees;
	public int lateralTreesIndex;
	public int lateralTreesMax_Index;
	/// <summary>
	/// Distance at which the goal's particles start; createRandomMap sets it.
	/// </summary>
	public float distanceToStartGoalParticles;
	public GameObject goal;
	public bool particlesInitiated=false;
	/// <summary>
	/// Minimum (x) and maximum (y) gap in meters drawn between consecutive obstacles.
	/// </summary>
	public Vector2 dist_obstacles_same_corridor;
	/// <summary>
	/// Lead distances: how many meters before an obstacle the CPU plans its jump, duck or corridor
	/// change.
	/// </summary>
	public float minimunDistanceToJump=1F;
	public float minimunDistanceToGoDown=1F;
	public float minimunDistanceToTurn=1F;
	/// <summary>
	/// Probability, from 0 to 1, that the CPU plan ignores an obstacle that needs a move.
	/// </summary>
	public float dumbness=0.1F;
	/// <summary>
	/// Subtracted from every CPU event distance, so the default -60 pushes each trigger 60 m
	/// further along.
	/// </summary>
	public float endMargin=-60F;
	/// <summary>
	/// Extra meters past the last obstacle plus the floor's heighOfCamp before the course counts as
	/// finished.
	/// </summary>
	public float distanceMarginToFinish=10F;
	
	/// <summary>
	/// Static reference set to whichever instance last ran initiateLocal.
	/// </summary>
	public static game_control gc;
	/// <summary>
	/// The other side's instance: its map is copied, and its gizmos place this side's fences and
	/// trees when this side is not local.
	/// </summary>
	public game_control game_control_remote;
	/// <summary>
	/// Arguments stored by CreateGameObjects.
	/// </summary>
	GameObject inv_go;
	GameObject[] inv_array;
	int inv_addIndex;
	int inv_removeIndex;
	int inv_currentNumber;
	int inv_maxNumber;
	/// <summary>
	/// Score label areas, computed from Screen.width when initiateLocal runs.
	/// </summary>
	private Rect player1_topLeftRect;
	private Rect player2_topRightRect;
	int rectWidth=100;
	int rectHeight=50;


	//levels Object
	public GameObject audioHandler;
	public GameObject arOrNormal;

	MGObstacleData mgObstacleData;
	
	
	//********************Methods********************

#region init instances
	public void initiateLocal()
	{
		// Player 2's label hugs the right edge: with a 1920-wide screen and rectWidth 100 it
		// starts at x 1820.
		player1_topLeftRect= new Rect(0,0,rectWidth,rectHeight);
		player2_topRightRect= new Rect(Screen.width-rectWidth,0,rectWidth,rectHeight);

		// The ring buffers are sized here from the max_ caps, so the AddFree and Create methods
		// need this to have run first.
		gc=this;
		free_cones1 = new GameObject[max_cones1];
		free_cones2 = new GameObject[max_cones2];
		free_fences = new GameObject[max_fences];
		free_fences_tall = new GameObject[max_fences_tall];

		// Only a local connection generates a map; the other instances must later read this
		// instance's obstaclesMap.
		switch ( playerConnection)
		{
		case PlayerConnectionType.local:
			createRandomMap();
			setEventListLogger();
			break;
		}

	}
	
	
	/// <summary>
	/// Runs on every instance. It sets up corridor positions and the player before markers are
	/// built, and for non-local connections it links to the local map, so the local instance must
	/// already have run initiateLocal.
	/// </summary>
	public void initiateOther()
	{

		// Fills the cone and fence x positions that every spawn below reads, and places the
		// player.
		calculateCornersLimit();

		createDistanceMarkers();
		
		// Branches on the scene's ARor2D type; the mirandoPared case adds no work.
		switch(arOrNormal.GetComponent<ARor2D>().type){

		case MyGameType.mirandoPared:

			break;

		}
		
		
		
		// Each non-local case copies the ArrayList reference, so both sides walk the same
		// obstacles in the same order.
		switch (playerConnection)
		{
		case PlayerConnectionType.remote:

			//creamos mapa desde fuera
			obstaclesMap = game_control_remote.obstaclesMap;
			setEventListLogger();
			// Tells the collision handler which kind of player it belongs to.
			player.GetComponent<collision_control>().playerConnectionType=PlayerConnectionType.remote;
			break;
		case PlayerConnectionType.local2:
			obstaclesMap = game_control_remote.obstaclesMap;
			player.GetComponent<collision_control>().playerConnectionType=PlayerConnectionType.local2;
			break;
		case PlayerConnectionType.CPU:
			//creamos mapa desde fuera
			obstaclesMap = game_control_remote.obstaclesMap;
			// The CPU plan is built only after the shared map is linked, because it iterates
			// obstaclesMap.
			createEventListCPU();
			player.GetComponent<collision_control>().playerConnectionType=PlayerConnectionType.CPU;
			break;

		}
	}
#endregion

#region Level Creation
	private void checkDumbness(bool dumbParam, float actualM, obstacleData obs, bool doNot)
	{
		if (Random.Range(0,1)<=dumbness) 
		{
			dumbParam=true;
		}

		if (dumbParam) 
		{
			actualM=obs.distance;
			doNot=true;
		}
	}

	/// <summary>
	/// Plans the CPU player's moves by walking the map in order while tracking its corridor
	/// (starting left) and currentMeters, the point up to which the plan is already committed. An
	/// action is scheduled at the obstacle distance minus a lead, and only if that point still lies
	/// after currentMeters. Each stored trigger is maxMeters plus heighOfCamp minus endMargin.
	/// Example: leads of 1 and a low fence at 100 in corridor 1 while left gives a turn at 98 and a
	/// jump at 99, stored at 158+H and 159+H for heighOfCamp H.
	/// </summary>
	private void createEventListCPU() 
	{

		
		//player 
		eventListCPU = new ArrayList();
		eventList currentEvent=eventList.player_turn_right;
		float currentMeters=0F;
		float maxMeters=0F;
		float minMeters=0;
		float maxMarging=5F;
		PlayerCorridorSituation playerSituation=PlayerCorridorSituation.left;

		bool keepChanging=false;
		bool dumbThisTime=false;
		
		foreach (obstacleData o in obstaclesMap) 
		{

			//leemos si tenemos que dejar que sigan en el mismo atajo o nos movemos de sitio
			dumbThisTime=false;
			keepChanging=true;
			switch (o.objectIndex)
			{
				// Objects 0 and 4 are handled as needing the left corridor: if already left
				// nothing happens, and the plan only moves past the obstacle.
				case 0://level bajo isquierda
				case 4:
				
					if (playerSituation == PlayerCorridorSituation.left)
					{//ya estoy a la izquierda, no me muevo
						currentMeters=o.distance;
						keepChanging=true;
					}
					else
					{//si estoy a la derecha miro sila situacion me permite cambiar
						
						// A uniform draw below dumbness skips this obstacle, so with 0.1 about one
						// in ten such obstacles gets no event and the player stays in its
						// corridor; continue also skips the shared add.
						if (Random.Range(0F,1F)<dumbness) 
						{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
							dumbThisTime=true;
						}

						if (dumbThisTime) 
						{
							currentMeters=o.distance;
							keepChanging=true;
							continue;
						}


						// A turn fits only if the commit point is before distance minus lead; e.g.
						// obstacle at 50 with lead 1 and currentMeters 49.5 fails, because 49.5 is
						// not less than 49.
						if (currentMeters <o.distance- minimunDistanceToTurn ) 
						{//si tenemos tiempo y podemos desplazarnos, añadimos evento
							
							maxMeters= o.distance-minimunDistanceToTurn;
							currentEvent=eventList.player_turn_left;
							playerSituation=PlayerCorridorSituation.left;
							// Moving the commit point to the turn stops a closer following
							// obstacle from scheduling anything earlier than this turn.
							currentMeters=o.distance-minimunDistanceToTurn;
							keepChanging=false;

						}
						else
						{//si no nos quedamos en la sitaucion actual, en la cual pasaria
							currentMeters=o.distance;
							keepChanging=true;
						}
					}

					break;

				// Mirror of the left case: objects 1 and 5 are handled as needing the right
				// corridor.
				case 1://level bajo derecha
				case 5:
					if (playerSituation == PlayerCorridorSituation.right)
					{//ya estoy a la derecha
						currentMeters=o.distance;
						keepChanging=true;
					}
					else
					{//si estoy a la izquierda miro sila situacion me permite cambiar
						if (Random.Range(0F,1F)<dumbness) 
						{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
							dumbThisTime=true;
						}

						if (dumbThisTime) 
						{
							currentMeters=o.distance;
							keepChanging=true;
							continue;
						}



						if (currentMeters <o.distance-minimunDistanceToTurn ) 
						{//si tenemos tiempo y podemos desplazarnos, añadimos evento
							

							maxMeters= o.distance-minimunDistanceToTurn;
							currentEvent=eventList.player_turn_right;
							playerSituation=PlayerCorridorSituation.right;
							currentMeters=o.distance-minimunDistanceToTurn;
							keepChanging=false;
						}
						else
						{//no nos quedamos en la sitaucion actual, en la cual pasaria
							currentMeters=o.distance;
							keepChanging=true;
						}
						
					}
				break;


				// Low fence: corridor 0 is the left corridor and 1 the right. A fence in the
				// player's corridor gets a jump; a fence in the other corridor leads to a turn
				// into that corridor and then a jump.
				case 2: //fence low

					switch(playerSituation)
					{
						case PlayerCorridorSituation.left://iz...
							
							if (o.corridor ==0)
							{//con la barrera delante...
								
								if (Random.Range(0F,1F)<dumbness) 
								{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
									dumbThisTime=true;
								}
								
								if (dumbThisTime) 
								{
									currentMeters=o.distance;
									keepChanging=true;
									continue;
								}

								// The jump is planned only if its point, distance minus
								// minimunDistanceToJump, is still ahead of the commit point.
								if (currentMeters <o.distance-minimunDistanceToJump)
								{//si aun no ha llegado el momento de saltar, preparamos el salto
									maxMeters= o.distance-minimunDistanceToJump;
									currentEvent=eventList.player_jump;
									currentMeters=o.distance-minimunDistanceToJump;
									keepChanging=false;
									
								}
								else
								{
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							else if(o.corridor==1)
							{
								if (Random.Range(0F,1F)<dumbness) 
								{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
									dumbThisTime=true;
								}
								
								if (dumbThisTime) 
								{
									currentMeters=o.distance;
									keepChanging=true;
									continue;
								}
								//con la barrera a la derecha...
								if (currentMeters <o.distance-minimunDistanceToJump-minimunDistanceToTurn)
								{//si no ha llegado el momento de saltar ni de cambiar de corredor preparamos eventos
									
									//cambio de corredor
									maxMeters= o.distance-minimunDistanceToTurn-minimunDistanceToJump;
									currentEvent=eventList.player_turn_right;
									playerSituation=PlayerCorridorSituation.right;
									currentMeters=o.distance-minimunDistanceToJump-minimunDistanceToTurn;
									keepChanging=false;
									eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
									eventListCPU.Add(eventCPU);
									
									//salto
									maxMeters= o.distance-minimunDistanceToJump;
									currentEvent=eventList.player_jump;
									playerSituation=PlayerCorridorSituation.right;
									currentMeters=o.distance-minimunDistanceToJump-minimunDistanceToTurn;
									keepChanging=false;
									
									eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
									eventListCPU.Add(eventCPU);
									continue;
									
								}
								else if (currentMeters <o.distance-minimunDistanceToTurn ) 
								{//si no ha llegado el momento de saltar pero si de cambiar de corredor
									maxMeters= o.distance-minimunDistanceToTurn;
									currentEvent=eventList.player_turn_right;
									playerSituation=PlayerCorridorSituation.right;
									currentMeters=o.distance-minimunDistanceToTurn;
									keepChanging=false;
									
									eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
									eventListCPU.Add(eventCPU);
									
									continue;
									
								}
								else
								{//no ha llegado el momento de saltar ni de cambiar de corredor
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							break;

							// Same decisions from the right corridor: a fence in corridor 0 means
							// turning left and jumping, and a fence in corridor 1 is straight
							// ahead.
							case PlayerCorridorSituation.right:
							if (o.corridor ==0)
							{//con la barrera a la derecha...
								
								
								if (Random.Range(0F,1F)<dumbness) 
								{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
									dumbThisTime=true;
								}
								
								if (dumbThisTime) 
								{
									currentMeters=o.distance;
									keepChanging=true;
									continue;
								}

								if (currentMeters <o.distance-minimunDistanceToJump-minimunDistanceToTurn) 
								{//si no ha llegado el momento de saltar ni de cambiar de corredor preparamos eventos
									maxMeters= o.distance-minimunDistanceToTurn-minimunDistanceToJump;
									currentEvent=eventList.player_turn_left;
									playerSituation=PlayerCorridorSituation.left;
									currentMeters=o.distance-minimunDistanceToTurn-minimunDistanceToJump;
									keepChanging=false;
									
									eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
									eventListCPU.Add(eventCPU);
									
									//salto
									maxMeters= o.distance-minimunDistanceToJump;
									currentEvent=eventList.player_jump;
									playerSituation=PlayerCorridorSituation.left;
									currentMeters=o.distance-minimunDistanceToTurn-minimunDistanceToJump;
									keepChanging=false;
									
									eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
									eventListCPU.Add(eventCPU);
									continue;
									
								}
								else if (currentMeters <o.distance-minimunDistanceToTurn) {//si no ha llegado el momento de saltar pero si de cambiar de corredor
									maxMeters= o.distance-minimunDistanceToTurn;
									currentEvent=eventList.player_turn_left;
									playerSituation=PlayerCorridorSituation.left;
									currentMeters=o.distance-minimunDistanceToTurn;
									keepChanging=false;
									
									eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
									eventListCPU.Add(eventCPU);
									
									continue;
									
									
									
								}
								else
								{
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							else if(o.corridor==1)
							{
								
								//con la barrera delante
								if (Random.Range(0F,1F)<dumbness) 
								{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
									dumbThisTime=true;
								}
								
								if (dumbThisTime) 
								{
									currentMeters=o.distance;
									keepChanging=true;
									continue;
								}


								// Fence directly ahead in the right corridor: jump at distance
								// minus the jump lead if there is room.
								if (currentMeters <o.distance-minimunDistanceToJump) 
								{//si aun no ha llegado el momento de saltar, preparamos el salto
									maxMeters= o.distance-minimunDistanceToJump;
									currentEvent=eventList.player_jump;
									currentMeters=o.distance-minimunDistanceToJump;
									keepChanging=false;
									
								}
								else
								{
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							break;
					}
					
				break;


				// Tall fence: the same structure as the low fence, with player_go_down and
				// minimunDistanceToGoDown in place of the jump.
				case 3://fence tall

					switch(playerSituation)
					{
					case PlayerCorridorSituation.left://iz...
						
						if (o.corridor ==0)
						{//con la barrera delante...
							
							
							if (Random.Range(0F,1F)<dumbness) 
							{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
								dumbThisTime=true;
							}
							
							if (dumbThisTime) 
							{
								currentMeters=o.distance;
								keepChanging=true;
								continue;
							}
							// Fence ahead in the left corridor: duck at distance minus the duck
							// lead when it still fits.
							if (currentMeters <o.distance-minimunDistanceToGoDown)
							{//si aun no ha llegado el momento de agacharte, preparamos el salto
								maxMeters= o.distance-minimunDistanceToGoDown;
								currentEvent=eventList.player_go_down;
								currentMeters=o.distance-minimunDistanceToGoDown;
								keepChanging=false;
								
							}
							else
							{
								currentMeters=o.distance;
								keepChanging=true;
							}
						}
						else if(o.corridor==1)
						{
							
							
							if (Random.Range(0F,1F)<dumbness) 
							{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
								dumbThisTime=true;
							}
							
							if (dumbThisTime) 
							{
								currentMeters=o.distance;
								keepChanging=true;
								continue;
							}//con la barrera a la derecha...
							// Both moves need room for the duck lead plus the turn lead before the
							// fence distance.
							if (currentMeters <o.distance-minimunDistanceToGoDown-minimunDistanceToTurn)
							{//si no ha llegado el momento de saltar ni de cambiar de corredor preparamos eventos
								
								//cambio de corredor
								maxMeters= o.distance-minimunDistanceToGoDown-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_right;
								playerSituation=PlayerCorridorSituation.right;
								currentMeters=o.distance-minimunDistanceToGoDown-minimunDistanceToTurn;
								keepChanging=false;
								eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
								eventListCPU.Add(eventCPU);
								
								//agachada
								maxMeters= o.distance-minimunDistanceToGoDown;
								currentEvent=eventList.player_go_down;
								playerSituation=PlayerCorridorSituation.right;
								currentMeters=o.distance-minimunDistanceToGoDown;
								keepChanging=false;
								
								eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
								eventListCPU.Add(eventCPU);
								continue;
								
							}
							else if (currentMeters <o.distance-minimunDistanceToTurn) 
							{//si no ha llegado el momento de saltar pero si de cambiar de corredor
								maxMeters= o.distance-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_right;
								playerSituation=PlayerCorridorSituation.right;
								currentMeters=o.distance-minimunDistanceToTurn;
								keepChanging=false;
								
								eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
								eventListCPU.Add(eventCPU);
								
								continue;
								
							}
							else
							{//no ha llegado el momento de saltar ni de cambiar de corredor
								currentMeters=o.distance;
								keepChanging=false;
							}
						}
						break;
						
					// Right corridor: a tall fence in corridor 0 leads to a turn left and a duck,
					// and one in corridor 1 gets a duck.
					case PlayerCorridorSituation.right:
						if (o.corridor ==0)
						{//con la barrera a la derecha...

							
							if (Random.Range(0F,1F)<dumbness) 
							{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
								dumbThisTime=true;
							}
							
							if (dumbThisTime) 
							{
								currentMeters=o.distance;
								keepChanging=true;
								continue;
							}


							// Turn left, then duck, both added here and closed with continue.
							if (currentMeters <o.distance-minimunDistanceToGoDown-minimunDistanceToTurn) 
							{//si no ha llegado el momento de saltar ni de cambiar de corredor preparamos eventos
								maxMeters= o.distance-minimunDistanceToGoDown-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_left;
								playerSituation=PlayerCorridorSituation.left;
								currentMeters=o.distance-minimunDistanceToGoDown-minimunDistanceToTurn;
								keepChanging=false;
								
								eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
								eventListCPU.Add(eventCPU);
								
								//salto
								maxMeters= o.distance-minimunDistanceToGoDown;
								currentEvent=eventList.player_go_down;
								playerSituation=PlayerCorridorSituation.left;
								currentMeters=o.distance-minimunDistanceToGoDown;
								keepChanging=false;
								
								eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
								eventListCPU.Add(eventCPU);
								continue;
								
							}
							else if (currentMeters <o.distance-minimunDistanceToTurn) 
							{//si no ha llegado el momento de saltar pero si de cambiar de corredor
								maxMeters= o.distance-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_left;
								playerSituation=PlayerCorridorSituation.left;
								currentMeters=o.distance-minimunDistanceToTurn;
								keepChanging=false;
								
								eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
								eventListCPU.Add(eventCPU);
								
								continue;
								
								
								
							}
							else
							{
								currentMeters=o.distance;
								keepChanging=false;
							}
						}
						else if(o.corridor==1)
						{
							//con la barrera delante

							
							if (Random.Range(0F,1F)<dumbness) 
							{//si soy tonto entonces me da igual las situaciones que pasen me quedo parado en la situacion acutal
								dumbThisTime=true;
							}
							
							if (dumbThisTime) 
							{
								currentMeters=o.distance;
								keepChanging=true;
								continue;
							}


							// Tall fence straight ahead on the right: duck if the duck point is
							// still ahead.
							if (currentMeters <o.distance-minimunDistanceToGoDown) 
							{//si aun no ha llegado el momento de saltar, preparamos el salto
								maxMeters= o.distance-minimunDistanceToGoDown;
								currentEvent=eventList.player_go_down;
								currentMeters=o.distance-minimunDistanceToGoDown;
								keepChanging=false;
								
							}
							else
							{
								currentMeters=o.distance;
								keepChanging=true;
							}
						}
						break;
					}
					
					break;
			}
			
			// Shared add for branches that chose one event without adding it themselves; maxMeters
			// and currentEvent hold what that branch set.
			if (!keepChanging)
			{
				
					eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
					eventListCPU.Add(eventCPU);
				
				
			}else
			{
				
			}
			
		}
		
	}

	/// <summary>
	/// Variant CPU planner with no random skipping, and its leads and endMargin come from locals
	/// equal to 1 and -60 rather than from the inspector fields. Objects 0 and 1 ask for a
	/// corridor, and fences in the other corridor produce only a turn, with no room check. Objects
	/// 4 and 5 fall through the switch and add nothing. Every decision is logged.
	/// </summary>
	private void createEventListCPU_Facing()
	{
		float minimunDistanceToJump=1F;
		float minimunDistanceToGoDown=1F;
		float minimunDistanceToTurn=1F;
		float endMargin=-60F;
		//player 
		eventListCPU = new ArrayList();
		eventList currentEvent=eventList.player_turn_right;
		float currentMeters=0F;
		float maxMeters=0F;
		float minMeters=0F;
		PlayerCorridorSituation playerSituation=PlayerCorridorSituation.left;

		bool keepChanging=false;
		
		foreach (obstacleData o in obstaclesMap) {
			keepChanging=true;
			switch (o.objectIndex)
			{
				// Object 0 needs the left corridor; the turn is taken only if its point lies
				// beyond the commit point.
				case 0:
				
				if (playerSituation==PlayerCorridorSituation.left)
				{
					currentMeters=o.distance;
					keepChanging=true;
				}
				else if (currentMeters <o.distance-minimunDistanceToTurn)
				{
					maxMeters= o.distance-minimunDistanceToTurn;
					currentEvent=eventList.player_turn_left;
					playerSituation=PlayerCorridorSituation.left;
					currentMeters=o.distance-minimunDistanceToTurn;
					keepChanging=false;
				}
				else
				{
					currentMeters=o.distance;
					keepChanging=true;
				}
				
					break;
				// Object 1 needs the right corridor, mirroring case 0.
				case 1:
					if (playerSituation==PlayerCorridorSituation.right)
					{
						currentMeters=o.distance;
						keepChanging=true;
					}
					else if (currentMeters <o.distance-minimunDistanceToTurn)
					{
						maxMeters= o.distance-minimunDistanceToTurn;
						currentEvent=eventList.player_turn_right;
						playerSituation=PlayerCorridorSituation.right;
						currentMeters=o.distance-minimunDistanceToTurn;
						keepChanging=false;
					}
					else
					{
						currentMeters=o.distance;
						keepChanging=true;
					}
				
					break;
				
				case 2:
				
					switch(playerSituation)
					{
						case PlayerCorridorSituation.left:
							if (o.corridor ==0)
							{
								if (currentMeters <o.distance-minimunDistanceToJump) {
									maxMeters= o.distance-minimunDistanceToJump;
									currentEvent=eventList.player_jump;
									currentMeters=o.distance-minimunDistanceToJump;
									keepChanging=false;
									
								}
								else
								{
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							else if(o.corridor==1)
							{
								// A fence in the other corridor always adds a turn, whatever
								// currentMeters is, so the turn point can fall before earlier
								// commitments.
								maxMeters= o.distance-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_right;
								playerSituation=PlayerCorridorSituation.right;
								currentMeters=o.distance-minimunDistanceToTurn;
								keepChanging=false;
							}
							break;
						case PlayerCorridorSituation.right:
							if (o.corridor ==0)
							{
								maxMeters= o.distance-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_left;
								playerSituation=PlayerCorridorSituation.left;
								currentMeters=o.distance-minimunDistanceToTurn;
								keepChanging=false;
							}
							else if(o.corridor==1)
							{
								if (currentMeters <o.distance-minimunDistanceToJump) {
									maxMeters= o.distance-minimunDistanceToJump;
									currentEvent=eventList.player_jump;
									currentMeters=o.distance-minimunDistanceToJump;
									keepChanging=false;
								}
								else
								{
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							break;
					}
					
					break;
				// Tall fence: duck when it is in the current corridor, turn away to the other
				// corridor otherwise.
				case 3://level bajar
					
					switch(playerSituation)
					{
						case PlayerCorridorSituation.left:
							if (o.corridor ==0)
							{
								if (currentMeters <o.distance-minimunDistanceToGoDown) {
									maxMeters= o.distance-minimunDistanceToGoDown;
									currentEvent=eventList.player_go_down;
									currentMeters=o.distance-minimunDistanceToGoDown;
									keepChanging=false;
									
								}
								else
								{
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							else if(o.corridor==1)
							{
								maxMeters= o.distance-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_right;
								playerSituation=PlayerCorridorSituation.right;
								currentMeters=o.distance-minimunDistanceToTurn;
								keepChanging=false;
							}
							break;
						case PlayerCorridorSituation.right:
							if (o.corridor ==0)
							{
								maxMeters= o.distance-minimunDistanceToTurn;
								currentEvent=eventList.player_turn_left;
								playerSituation=PlayerCorridorSituation.left;
								currentMeters=o.distance-minimunDistanceToTurn;
								keepChanging=false;
							}
							else if(o.corridor==1)
							{
								if (currentMeters <o.distance-minimunDistanceToGoDown) {
									maxMeters= o.distance-minimunDistanceToGoDown;
									currentEvent=eventList.player_go_down;
									currentMeters=o.distance-minimunDistanceToGoDown;
									keepChanging=false;
								}
								else
								{
									currentMeters=o.distance;
									keepChanging=true;
								}
							}
							break;
					}
					
					break;
			}
			
			// Either logs the stored event with its trigger distance, or logs that the player
			// keeps its corridor until the obstacle's distance plus the camp length minus
			// endMargin.
			if (keepChanging==false) 
			{
				
					Debug.LogError("Added "+currentEvent+" in "+(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin)+" for Object("+o.objectIndex+") at "+o.distance+" Corridor ("+o.corridor+")");
					eventCPU= new eventList_control(maxMeters+(floor.GetComponent<floor_behaviour>().heighOfCamp())-endMargin,currentEvent);
					eventListCPU.Add(eventCPU);
				
				
			}else
			{
				
				Debug.LogError("Keep on same corridor ("+o.corridor+") till pass Object("+o.objectIndex+") "+(o.distance+floor.GetComponent<floor_behaviour>().meters_of_camp-endMargin));
			}
			
		}
	}

#endregion	

#region ObstacleMapCreation
	/// <summary>
	/// Builds the shared map: the first obstacle goes at a random distance, and each next one adds
	/// a random gap until the next gap would reach max_meters. Each entry records distance,
	/// corridor, object index and cone offset. The possible maximum score is summed and logged. The
	/// method then builds the side arrays, and in a local-versus-remote game it sends the map out
	/// through game_control_full.
	/// </summary>
	private void createRandomMap ()
	{

		Debug.LogError("---CREO MAPA---");
		obstaclesMap= new ArrayList ();

		// Example: max_meters 5000 and meters_of_camp 100 give 5090 as the point where goal
		// particles start.
		distanceToStartGoalParticles= max_meters+ 0.9F *floor.GetComponent<floor_behaviour>().meters_of_camp;

		float maxPoints=0F;

		float addedDistance;
		float desviation=0F;

		// The first obstacle lies somewhere between 0 and the maximum gap.
		float corridorDistance=Random.Range(0F,dist_obstacles_same_corridor.y);

		// The integer Random.Range excludes its upper bound, so the first object index falls
		// between 2 and Length-1.
		int objectIndex=Random.Range(2,indexedObjects.Length);
		if (objectIndex==0 ||objectIndex==1 ) {
			desviation=Random.Range(min_desviation_x,max_desviation_x);//seleccionamos una posicion aleatoria horizontal para este objeto

		}

		// Rounds a 0–1 value scaled by corridors minus one; with two corridors, values below 0.5
		// give corridor 0 and the rest give corridor 1.
		int corridor=(int)Mathf.Round(Random.value*(max_Corridors-1));
		obstacleData o = new obstacleData(corridorDistance, corridor, objectIndex,desviation);
		obstaclesMap.Add(o);
		Debug.LogWarning("Obstacle ("+o.objectIndex+") added: Corridor ("+o.corridor+") M("+o.distance+")");
		
		// Adds the game_rules score for passing this object type to maxPoints, which is only
		// logged.
		switch (o.objectIndex)
		{

			case 0:
				maxPoints+=game_rules.cone1_good;
				break;
			case 1:
				maxPoints+=game_rules.cone2_good;
				break;
			case 2:
				maxPoints+=game_rules.fenceDown_good;
				break;
			case 3:
				maxPoints+=game_rules.fenceTall_good;
				break;
			case 4:
				maxPoints+=game_rules.pennant_left_good;
				break;
			case 5:
				maxPoints+=game_rules.pennant_right_good;
				break;
		}
		// Counts down the pennants still required before cones can be drawn.
		int cont=minimun_pennants_before_cones;

		// The loop ends once the last obstacle is within 50 m of max_meters, or when the next gap
		// would reach it; e.g. last at 4900 with gap 120 reaches 5020 and breaks.
		while ((corridorDistance+50F) < max_meters ) 
		{
			desviation=0F;
			addedDistance=Random.Range(dist_obstacles_same_corridor.x,dist_obstacles_same_corridor.y);//seleccionamos una distancia entre dos obstaculos

			if ((addedDistance+corridorDistance)>=max_meters) 
			{//si nos pasamos de la distancia maxima de juego que no añada un nuevo objeto
				break;
			}
		
		
			// While pennants are still owed, draws exclude cones, and only a drawn 4 or 5 lowers
			// the count; after that, all indices from 0 upward can be drawn.
			if (cont>0){
					objectIndex=Random.Range(2,indexedObjects.Length); //seleccionamos un objeto aleatorio
					
					if (objectIndex==4||objectIndex==5) {
					cont--;
					}


			}else
			{
					objectIndex=Random.Range(0,indexedObjects.Length);//seleccionamos un objeto aleatorio
			}
		
			// Only cones get a horizontal offset; every other object keeps 0.
			if (objectIndex==0 ||objectIndex==1 ) {
				 desviation=Random.Range(min_desviation_x,max_desviation_x);//seleccionamos una posicion aleatoria horizontal para este objeto
			}

		
		

			corridorDistance+=addedDistance;

		
			corridor=(int)Mathf.Round(Random.value*(max_Corridors-1));

			 o = new obstacleData(corridorDistance, corridor, objectIndex,desviation);
		
			obstaclesMap.Add(o); 
			Debug.LogWarning("Obstacle ("+o.objectIndex+") added: Corridor ("+o.corridor+") M("+o.distance+")");
			
			switch (o.objectIndex)
			{
				
				case 0:
					maxPoints+=game_rules.cone1_good;
					break;
				case 1:
					maxPoints+=game_rules.cone2_good;
					break;
				case 2:
					maxPoints+=game_rules.fenceDown_good;
					break;
				case 3:
					maxPoints+=game_rules.fenceTall_good;
					break;
				case 4:
					maxPoints+=game_rules.pennant_left_good;
					break;
				case 5:
					maxPoints+=game_rules.pennant_right_good;
					break;
			}
		}

		Debug.LogError("Max points for "+obstaclesMap.Count+" obstacles = "+maxPoints);

		// Distance markers, side fences and trees are only generated here on the local path.
		createDistanceMarkers();
		createLateralFences();
		createTrees();

		Debug.LogWarning(transform.parent.GetComponent<game_control_full>().gameType);
		// Only the localPlayer_VS_remotePlayer game type sends the map to the other side.
		if (transform.parent.GetComponent<game_control_full>().gameType==GameType.localPlayer_VS_remotePlayer)
		{
			o = new obstacleData(max_meters, 0, 6,0F);
			transform.parent.GetComponent<game_control_full>().sendMap(obstaclesMap);
		}
		else
		{
			o = new obstacleData(max_meters, 0, 6,0F);

		}
	}

	
	/// <summary>
	/// Fills tree distances with integer gaps of 20 to 39 m (the upper bound is exclusive), each
	/// slot holding the running total; e.g. gaps 25 then 30 store 25 and 55. Filling stops after
	/// the total passes max_meters plus 200, or at 300 slots.
	/// </summary>
	private void createTrees()
	{
		int minTreeDistance=20;
		int maxTreeDistance=40;
		int additionalDistance=200;
		int newTreeDistance= Random.Range(minTreeDistance,maxTreeDistance);
		float distanceForCurrentLateralTree=0;
		
		lateralTrees = new int[300];
		for (int i=0;i<lateralTrees.Length;i++)
		{
			newTreeDistance= Random.Range(minTreeDistance,maxTreeDistance);
			lateralTrees[i]=((int)distanceForCurrentLateralTree+newTreeDistance);
			lateralTreesMax_Index++;
			distanceForCurrentLateralTree+=newTreeDistance;
			if (distanceForCurrentLateralTree>=max_meters+additionalDistance) 
			{
				break;
			}

		}
		
	}

	/// <summary>
	/// Side fences every 20 m. The integer division happens before Mathf.Round, so 5000 gives 250
	/// fences at 20, 40, …, 5000.
	/// </summary>
	private void createLateralFences()
	{
		int fenceDistance =20;
		int fenceNumber = (int)Mathf.Round(max_meters/fenceDistance);
		Debug.LogError(fenceNumber+" in "+max_meters);
		lateralFences = new int[fenceNumber]; 
		for (int i=0;i<lateralFences.Length;i++)
		{
			lateralFences[i]=fenceDistance*(i+1);
		}
	}
	
	/// <summary>
	/// Markers every 100 m. The integer division rounds down before Mathf.Round, so 5050 gives 50
	/// markers at 100 to 5000.
	/// </summary>
	private void createDistanceMarkers()
	{
		int markerDistance=100;
		int markerNumber = (int)Mathf.Round(max_meters/markerDistance);
		Debug.LogError(markerNumber+" in "+max_meters);
		distanceMarkers = new int[markerNumber]; 
		for (int i=0;i<distanceMarkers.Length;i++)
		{
			distanceMarkers[i]=markerDistance*(i+1);
		}
	}
#endregion
	
#region Methods that instanciate objects
	/// <summary>
	/// Called each physics step. It spawns at most one due obstacle, checks for course end, then
	/// spawns at most one due marker, one fence and one tree, places the goal once at max_meters
	/// and starts its particles once. Several thresholds passed in one step are therefore caught up
	/// over the following steps.
	/// </summary>
	private void checkNextObstacle ()
	{


		meters =floor.GetComponent<floor_behaviour>().getDistance();
		
		if (obstaclesMap_Index<obstaclesMap.Count) 
		{
			
			
			// An obstacle is due once the floor distance reaches its map distance.
			if (meters >= ((obstacleData)obstaclesMap[obstaclesMap_Index]).distance) 
			{
				
				
				obstacleData o = (obstacleData)obstaclesMap[obstaclesMap_Index];
				// Cones are placed by their stored offset, so their corridor is ignored; the other
				// objects pass their corridor on to createObject.
				if (o.objectIndex==0) {
					createObject(cone1_prefab,0);
				}
				else if (((obstacleData)obstaclesMap[obstaclesMap_Index]).objectIndex==1) {
					createObject(cone2_prefab,0);
				}
				else if (((obstacleData)obstaclesMap[obstaclesMap_Index]).objectIndex==2) {
					createObject(fence_prefab,((obstacleData)obstaclesMap[obstaclesMap_Index]).corridor);
					
				}
				else if (((obstacleData)obstaclesMap[obstaclesMap_Index]).objectIndex==3) {
					createObject(fence_tall_prefab,((obstacleData)obstaclesMap[obstaclesMap_Index]).corridor);
						
				}

				else if (((obstacleData)obstaclesMap[obstaclesMap_Index]).objectIndex==4) {
					createObject(pennant_left_prefab,((obstacleData)obstaclesMap[obstaclesMap_Index]).corridor);
					
				}
				
				else if (((obstacleData)obstaclesMap[obstaclesMap_Index]).objectIndex==5) {
					createObject(pennant_right_prefab,((obstacleData)obstaclesMap[obstaclesMap_Index]).corridor);
					
				}

				// The index advances only after createObject, which reads the current entry's
				// offset.
				obstaclesMap_Index++;
				
				
			}
		}
		else
		{
			// All obstacles spawned: the course ends at last distance plus heighOfCamp plus
			// distanceMarginToFinish; e.g. 4950 + 100 + 10 = 5060.
			if (meters >= ((obstacleData)obstaclesMap[obstaclesMap_Index-1]).distance+floor.GetComponent<floor_behaviour>().heighOfCamp()+ distanceMarginToFinish) 
			{
				
				Debug.LogWarning("END OF GAME: "+playerConnection);
				switch ( playerConnection)
				{
				// A local player's total goes to player 1, and every other connection's total goes
				// to player 2.
				case PlayerConnectionType.local:
					transform.parent.GetComponent<game_control_full>().getPlayer1Points(player.GetComponent<points_control>().total);
					break;
				default:
					transform.parent.GetComponent<game_control_full>().getPlayer2Points(player.GetComponent<points_control>().total);
					break;
				}
				
				
			}
			else
			{
				
			}
			
		}

		//creo markers de distancia
		if (distanceMarkersIndex<distanceMarkers.Length)
		{
			// A marker stands at the first cone x and shows its meter value on the face for this
			// side (left for local, right otherwise), with the other face hidden.
			if(meters >= distanceMarkers[distanceMarkersIndex])
			{
				GameObject marker= (GameObject) Instantiate(distanceMarker_prefab,new Vector3(suitablePositionsForCones[0],creation_gizmos[0].transform.position.y, (creation_gizmos[0]).transform.position.z), Quaternion.identity);
				switch ( playerConnection)
				{
				case PlayerConnectionType.local:
					marker.transform.FindChild("RotateMarker_Right").gameObject.SetActive(false);
					marker.transform.FindChild("RotateMarker_Left").GetComponent<TextMesh>().text=distanceMarkers[distanceMarkersIndex].ToString();
					break;
				default:
					marker.transform.FindChild("RotateMarker_Left").gameObject.SetActive(false);
					marker.transform.FindChild("RotateMarker_Right").GetComponent<TextMesh>().text=distanceMarkers[distanceMarkersIndex].ToString();
					break;
					
				}
				
				distanceMarkersIndex++;
				marker.transform.parent=obstacles_folder;
			}
			
		}
		
		if (lateralFencesIndex<lateralFences.Length)
		{
			// The local side puts the fence at gizmo 0 plus the .x offset, rotated -90. The other
			// sides put it at the remote instance's gizmo 1 plus the .y offset, rotated 90. Even
			// and odd indices alternate texture offsets 0.5 and 0.
			if(meters >= lateralFences[lateralFencesIndex])
			{
				GameObject instantiated_lateralFence =null;
				switch ( playerConnection)
				{
				case PlayerConnectionType.local:
					instantiated_lateralFence= (GameObject) Instantiate(lateralFence_prefab,new Vector3(creation_gizmos[0].transform.position.x+lateralFencesMinMax.x,creation_gizmos[0].transform.position.y, creation_gizmos[0].transform.position.z), Quaternion.identity);
					instantiated_lateralFence.transform.GetChild(0).transform.Rotate(Vector3.forward,-90);
					if(lateralFencesIndex%2==0)
					{
						instantiated_lateralFence.transform.GetChild(0).transform.renderer.material.SetOffsetX(.5F);
					}else{
						instantiated_lateralFence.transform.GetChild(0).transform.renderer.material.SetOffsetX(0F);
					}
					instantiated_lateralFence.transform.parent=obstacles_folder;
					break;
				case PlayerConnectionType.remote:
				case PlayerConnectionType.CPU:
				case PlayerConnectionType.local2:
					instantiated_lateralFence= (GameObject) Instantiate(lateralFence_prefab,new Vector3(game_control_remote.GetComponent<game_control>().creation_gizmos[1].transform.position.x+lateralFencesMinMax.y,game_control_remote.GetComponent<game_control>().creation_gizmos[0].transform.position.y,game_control_remote.GetComponent<game_control>().creation_gizmos[0].transform.position.z), Quaternion.identity);
					instantiated_lateralFence.transform.GetChild(0).transform.Rotate(Vector3.forward,90);
					if(lateralFencesIndex%2==0)
					{
						instantiated_lateralFence.transform.GetChild(0).transform.renderer.material.SetOffsetX(.5F);
					}else{
						instantiated_lateralFence.transform.GetChild(0).transform.renderer.material.SetOffsetX(0F);
					}
					break;
					
				}
				lateralFencesIndex++;
				instantiated_lateralFence.transform.parent=obstacles_folder;
				
			}
			
		}
		
		// Bounded by the filled count, because slots past it in the 300-entry array stay 0 and
		// would otherwise be due at once.
		if (lateralTreesIndex<lateralTreesMax_Index)
		{
			if(meters >= lateralTrees[lateralTreesIndex])
			{

				GameObject instantiatedTree =null;
				int random =Random.Range(0,trees_prefabs.Length);
				switch ( playerConnection)
				{
				case PlayerConnectionType.local:
					instantiatedTree= (GameObject) Instantiate(trees_prefabs[random],new Vector3(creation_gizmos[0].transform.position.x,creation_gizmos[0].transform.position.y, creation_gizmos[0].transform.position.z), Quaternion.identity);
					instantiatedTree.transform.FindChild("Tree").transform.Rotate(Vector3.up,-25);
					instantiatedTree.GetComponent<fenceTall_behaviour>().enabled=true;
					// Translate shifts the tree by this object's position plus a random x offset,
					// expressed in the tree's local space.
					instantiatedTree.transform.Translate(this.transform.position.x+ Random.Range(lateralTreesMinMax.x,lateralTreesMinMax.y),this.transform.position.y,this.transform.position.z);
					lateralTreesIndex++;
					instantiatedTree.transform.parent=obstacles_folder;
					break;
				case PlayerConnectionType.remote:
				case PlayerConnectionType.CPU:
				case PlayerConnectionType.local2:
					
					// The other side's tree x offset is drawn from -x*1.5 to y*4 past the remote
					// gizmo 1; with (-0.5, 0.5) that is 0.75 to 2.
					instantiatedTree= (GameObject) Instantiate(trees_prefabs[random],new Vector3(game_control_remote.GetComponent<game_control>().creation_gizmos[1].transform.position.x+Random.Range(-lateralTreesMinMax.x*1.5F,lateralTreesMinMax.y*4), game_control_remote.GetComponent<game_control>().creation_gizmos[1].transform.position.y, game_control_remote.GetComponent<game_control>().creation_gizmos[1].transform.position.z), Quaternion.identity);
					instantiatedTree.transform.FindChild("Tree").transform.Rotate(Vector3.up,25);
					instantiatedTree.GetComponent<fenceTall_behaviour>().enabled=true;
					lateralTreesIndex++;
					instantiatedTree.transform.parent=obstacles_folder;

					break;
				}
				
				

			}
			else
			{

			}
			
		}

		// The big goal sits at gizmo 1 for a local player and at gizmo 0 otherwise; either goal
		// receives the audio handler for its sounds.
		if (bigGoal) 
		{
			if (meters >=max_meters) 
			{
				 if (passedThorughGoal==false) 
				{
				
					switch ( playerConnection)
					{
					case PlayerConnectionType.local:
						goal= (GameObject) Instantiate(goal2players_prefab,creation_gizmos[1].transform.position, Quaternion.identity);
						break;
					default:
						goal= (GameObject) Instantiate(goal2players_prefab,creation_gizmos[0].transform.position, Quaternion.identity);
						break;
					}
					
					goal.transform.parent=obstacles_folder;
					goal.GetComponent<finish_behaviour_particles>().soundHolder=audioHandler;
				}
				passedThorughGoal=true;
				
			
			}
			
		}
		else
		{
			// The one-player goal is centred halfway between the two gizmos in x.
			if (meters >=max_meters) 
			{
				
				if (passedThorughGoal==false) 
				{
					switch ( playerConnection)
					{
					case PlayerConnectionType.local:
							goal= (GameObject) Instantiate(goal1player_prefab,new Vector3((creation_gizmos[1].transform.position.x+creation_gizmos[0].transform.position.x)/2F, creation_gizmos[0].transform.position.y, creation_gizmos[0].transform.position.z), Quaternion.identity);
						break;
					default:
							goal= (GameObject) Instantiate(goal1player_prefab,new Vector3((creation_gizmos[0].transform.position.x+creation_gizmos[1].transform.position.x)/2F, creation_gizmos[0].transform.position.y, creation_gizmos[0].transform.position.z), Quaternion.identity);
						break;
					}
					
					goal.transform.parent=obstacles_folder;
					goal.GetComponent<finish_behaviour_particles>().soundHolder=audioHandler;
				}
				passedThorughGoal=true;
			}
			
		}
		

		// Starts the particles only once, and only after a goal exists.
		if (meters>=distanceToStartGoalParticles && goal!=null && particlesInitiated==false) 
		{
			goal.GetComponent<finish_behaviour_particles>().initiateParticles();
			particlesInitiated=true;
		}

		
	}
	
	/// <summary>
	/// Spawns one map object under obstacles_folder. Cones take the first corridor boundary plus
	/// the current entry's offset, read from obstaclesMap[obstaclesMap_Index], so this must run
	/// before that index advances. Pennants sit on the boundary; fences sit at corridor 0's centre,
	/// or at corridor 1's for any other corridor value.
	/// </summary>
	private void createObject(GameObject objectToCreate,int corridor)//creamos el objeto y lo como hijo
	{
		
		GameObject go=null;
		if (objectToCreate==cone1_prefab || objectToCreate==cone2_prefab)
		{
			go=(GameObject)Instantiate (objectToCreate,new Vector3(suitablePositionsForCones[0]
			                                                       +(obstaclesMap[obstaclesMap_Index]as obstacleData).desviation,
			                                                       creation_gizmos[0].transform.position.y,
			                                                       creation_gizmos[0].transform.position.z),objectToCreate.transform.rotation);
			
		}
		else if (objectToCreate==pennant_left_prefab|| objectToCreate==pennant_right_prefab)
		{
			go=(GameObject)Instantiate (objectToCreate,new Vector3(suitablePositionsForCones[0], 
			                                                       creation_gizmos[0].transform.position.y, 
			                                                       creation_gizmos[0].transform.position.z),
			                                                       objectToCreate.transform.rotation);
		}
		else if (corridor==0)
		{
			go=(GameObject)Instantiate (objectToCreate,new Vector3(suitablePositionsForFences[0], 
			                                                       creation_gizmos[0].transform.position.y, 
			                                                       creation_gizmos[0].transform.position.z),
			                                                       objectToCreate.transform.rotation);
		}
		else/*corridor==1*/
		{
			go=(GameObject)Instantiate (objectToCreate,new Vector3(suitablePositionsForFences[1], 
			                                                       creation_gizmos[0].transform.position.y, 
			                                                       creation_gizmos[0].transform.position.z),
			                                                       objectToCreate.transform.rotation);
		}

		go.transform.parent=this.obstacles_folder;
	}

#endregion

#region Methods that reuse objects
	/// <summary>
	/// Splits the width between the gizmos into equal corridors. Example: gizmo x values -4 and 4
	/// with two corridors give width 8, boundary at 0, and centres at -2 and 2. The player then
	/// starts in corridor 0's centre, and its two lane targets are set to the first two centres.
	/// </summary>
	void calculateCornersLimit()
	{
		suitablePositionsForCones = new float [max_Corridors-1];
		suitablePositionsForFences = new float [max_Corridors];


		

		float corridorWidth = Mathf.Abs(creation_gizmos[1].position.x-creation_gizmos[0].position.x);
		float center_to_center = (corridorWidth)/(max_Corridors);
		float side_to_center= (corridorWidth)/(max_Corridors*2);
		
		for (int i=0;i<max_Corridors-1;i++)
		{
			suitablePositionsForCones[i]=creation_gizmos[0].position.x + center_to_center*(i+1);
		}

		for (int i=0;i<max_Corridors;i++)
		{
			suitablePositionsForFences[i]=creation_gizmos[0].position.x + side_to_center*((i*2)+1);
		}

		int initial_corridor;

		if (max_Corridors>=2)
		{
			initial_corridor = (int)Mathf.Round(Random.value*(max_Corridors-1));

		}
		else
		{	
			initial_corridor = 0;
		}


		// The player starts at corridor 0's centre, with y and z at 0.
		player.transform.position = new Vector3(suitablePositionsForFences[0],0,0);

		switch ( playerConnection)
		{
		// A local player drives PlayerControlAnimated; every other connection drives
		// PlayerControlAnimated_Remote, which is told its connection type.
		case PlayerConnectionType.local:

			player.GetComponent<PlayerControlAnimated>().left_way.position=new Vector3(suitablePositionsForFences[0],player.transform.position.y,player.transform.position.z);
			player.GetComponent<PlayerControlAnimated>().right_way.position=new Vector3(suitablePositionsForFences[1],player.transform.position.y,player.transform.position.z);
			player.GetComponent<PlayerControlAnimated>().initiate();

			break;
		case PlayerConnectionType.local2:
		case PlayerConnectionType.remote:
		case PlayerConnectionType.CPU:


			player.GetComponent<PlayerControlAnimated_Remote>().left_way.position=new Vector3(suitablePositionsForFences[0],player.transform.position.y,player.transform.position.z);
			player.GetComponent<PlayerControlAnimated_Remote>().right_way.position=new Vector3(suitablePositionsForFences[1],player.transform.position.y,player.transform.position.z);
			player.GetComponent<PlayerControlAnimated_Remote>().initiate(playerConnection);

			break;
		}

		
		
	}
#endregion	
	
#region currently not in use
	
	void setEventListLogger()
	{
		eventListLogger = new ArrayList();
	}
	void setGame_RandomCreated()
	{
	} 
	/// <summary>
	/// Starts four timed chains; each Create method reschedules itself with Invoke after a random
	/// delay.
	/// </summary>
	void setGame_RandomRealTime()
	{
		
		CreateCones1 ();
		CreateCones2 ();
		CreateFences ();
		CreateFencesTall ();
	}
	/// <summary>
	/// Takes the object at the read slot when one is waiting, advances the read position with
	/// wraparound and restarts its tween and behaviour. Otherwise it instantiates a new cone while
	/// under max_cones1, and it schedules the next call either way.
	/// </summary>
	void CreateCones1()
	{
		GameObject temp;
		if (free_cones1[remove_vector_pos_Cones1] != null) 
		{	
			temp = free_cones1 [remove_vector_pos_Cones1];
			free_cones1[remove_vector_pos_Cones1] = null; 
			remove_vector_pos_Cones1 = (remove_vector_pos_Cones1 + 1) % max_cones1;
			temp.GetComponent<tween_position>().ExecuteGeneric();
			temp.GetComponent<cone1_behaviour>().ExecuteGeneric();
			
			int pos_corridor;
			
			if (max_Corridors>2)
			{
				pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors));
			}
			else
			{	
				pos_corridor = 0;
			}
			
			temp.transform.position = new Vector3(suitablePositionsForCones[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
		}else
		{
			if (current_number_Cones1 < max_cones1){  
				
				temp = (GameObject) Instantiate(cone1_prefab,creation_gizmos[0].transform.position, cone1_prefab.transform.rotation);
				current_number_Cones1 ++;
				
				int pos_corridor;
				
				if (max_Corridors>2)
				{
					pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors));
				}
				else
				{	
					pos_corridor = 0;
				}
				
				
				temp.transform.position = new Vector3(suitablePositionsForCones[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
				temp.transform.parent=obstacles_folder;
				temp.GetComponent<tween_position>().ExecuteGeneric();
			}
			
		}
		
		// The delay is drawn between the x and y of game_rules.minmax_seconds_between_obstacles.
		float nextThrowDelay = Random.Range(game_rules.minmax_seconds_between_obstacles.x, game_rules.minmax_seconds_between_obstacles.y);
		Invoke("CreateCones1", nextThrowDelay);
	}
	/// <summary>
	/// Same reuse-or-create cycle for the second cone type.
	/// </summary>
	void CreateCones2()
	{
		GameObject temp;
		if (free_cones2[remove_vector_pos_Cones2] != null) {
			temp = free_cones2 [remove_vector_pos_Cones2];
			free_cones2[remove_vector_pos_Cones2] = null; 
			remove_vector_pos_Cones2 = (remove_vector_pos_Cones2 + 1) % max_cones2;
			temp.GetComponent<tween_position>().ExecuteGeneric();
			temp.GetComponent<cone2_behaviour>().ExecuteGeneric();
			int pos_corridor;
			
			if (max_Corridors>2)
			{
				pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors));
			}
			else
			{	
				pos_corridor = 0;
			}
			
			temp.transform.position = new Vector3(suitablePositionsForCones[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
		}else
		{
			if (current_number_Cones2 < max_cones2){    
				temp = (GameObject) Instantiate(cone2_prefab,creation_gizmos[0].transform.position, cone2_prefab.transform.rotation);
				current_number_Cones2 ++;
				
				int pos_corridor;
				
				if (max_Corridors>2)
				{
					pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors));
				}
				else
				{	
					pos_corridor = 0;
				}
				
				
				temp.transform.position = new Vector3(suitablePositionsForCones[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
				temp.transform.parent=obstacles_folder;
				temp.GetComponent<tween_position>().ExecuteGeneric();
			}
			
		}
		
		float nextThrowDelay = Random.Range(game_rules.minmax_seconds_between_obstacles.x, game_rules.minmax_seconds_between_obstacles.y);
		Invoke("CreateCones2", nextThrowDelay);
	}
	/// <summary>
	/// Same cycle for low fences, placed at a random corridor centre; with two corridors, rounding
	/// gives each corridor about half the draws.
	/// </summary>
	void CreateFences()
	{
		GameObject temp;
		if (free_fences[remove_vector_pos_Fences] != null){

			temp = free_fences [remove_vector_pos_Fences];
			free_fences[remove_vector_pos_Fences] = null; 
			remove_vector_pos_Fences = (remove_vector_pos_Fences + 1) % max_fences;
			temp.GetComponent<tween_position>().ExecuteGeneric();
			temp.GetComponent<fence_behaviour>().ExecuteGeneric();
			int pos_corridor;
			
			if (max_Corridors>=2)
			{
				pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors-1));
			}
			else
			{	
				pos_corridor = 0;
			}
			
			temp.transform.position = new Vector3(suitablePositionsForFences[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
		}else{
			if (current_number_Fences < max_fences){    

				temp = (GameObject) Instantiate(fence_prefab,creation_gizmos[0].transform.position, fence_prefab.transform.rotation);
				current_number_Fences ++;
				int pos_corridor;
				
				if (max_Corridors>=2)
				{
					pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors-1));
				}
				else
				{	
					pos_corridor = 0;
				}
				
				temp.transform.position = new Vector3(suitablePositionsForFences[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
				temp.transform.parent=obstacles_folder;
				temp.GetComponent<tween_position>().ExecuteGeneric();
			}
			
		}

		float nextThrowDelay = Random.Range(game_rules.minmax_seconds_between_obstacles.x, game_rules.minmax_seconds_between_obstacles.y);
		Invoke("CreateFences", nextThrowDelay);
	}
	/// <summary>
	/// Same cycle for tall fences.
	/// </summary>
	void CreateFencesTall()
	{
		GameObject temp;
		if (free_fences_tall[remove_vector_pos_FencesTall] != null) {
			temp = free_fences_tall [remove_vector_pos_FencesTall];
			free_fences_tall[remove_vector_pos_FencesTall] = null; 
			remove_vector_pos_FencesTall = (remove_vector_pos_FencesTall + 1) % max_fences_tall;
			temp.GetComponent<tween_position>().ExecuteGeneric();
			temp.GetComponent<fenceTall_behaviour>().ExecuteGeneric();
			int pos_corridor;
			
			if (max_Corridors>=2)
			{
				pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors-1));
			}
			else
			{	
				pos_corridor = 0;
			}
			
			temp.transform.position = new Vector3(suitablePositionsForFences[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
		}else{
			if (current_number_FencesTall < max_fences_tall){    
				temp = (GameObject) Instantiate(fence_tall_prefab,creation_gizmos[0].transform.position, fence_tall_prefab.transform.rotation);
				current_number_FencesTall ++;

				int pos_corridor;
				
				if (max_Corridors>=2)
				{
					pos_corridor = (int)Mathf.Round(Random.value*(max_Corridors-1));
				}
				else
				{	
					pos_corridor = 0;
				}
				
				temp.transform.position = new Vector3(suitablePositionsForFences[pos_corridor],temp.transform.position.y,creation_gizmos[0].transform.position.z);
				temp.transform.parent=obstacles_folder;
				temp.GetComponent<tween_position>().ExecuteGeneric();
			}
			
		}
		float nextThrowDelay = Random.Range(game_rules.minmax_seconds_between_obstacles.x, game_rules.minmax_seconds_between_obstacles.y);
		Invoke("CreateFencesTall", nextThrowDelay);
	}
	/// <summary>
	/// Generic form of the reuse-or-create cycle, placing the object at a random x between the two
	/// gizmos.
	/// </summary>
	void CreateGameObject(GameObject go, GameObject[] array, int addIndex, int removeIndex, int currentNumber, int maxNumber)
	{
		GameObject temp;
		if (array[removeIndex] != null) {
			temp = array [removeIndex];
			array[removeIndex] = null; 
			removeIndex = (removeIndex + 1) % maxNumber;
			temp.GetComponent<tween_position>().ExecuteGeneric();
			temp.transform.position = new Vector3(Random.Range(creation_gizmos[0].position.x,creation_gizmos[1].position.x),temp.transform.position.y,creation_gizmos[0].transform.position.z);
		}else{
			if (currentNumber < maxNumber){    
				temp = (GameObject) Instantiate(go,creation_gizmos[0].transform.position, go.transform.rotation);
				currentNumber ++;
				temp.transform.position = new Vector3(Random.Range(creation_gizmos[0].position.x,creation_gizmos[1].position.x),temp.transform.position.y,creation_gizmos[0].transform.position.z);
				temp.transform.parent=obstacles_folder;
				temp.GetComponent<tween_position>().ExecuteGeneric();
			}
			
		}
		float nextThrowDelay = Random.Range(game_rules.minmax_seconds_between_obstacles.x, game_rules.minmax_seconds_between_obstacles.y);
		Invoke("CreateTree", nextThrowDelay);
	}

	/// <summary>
	/// Stores the given pool settings in the inv_ fields.
	/// </summary>
	void CreateGameObjects(GameObject go, GameObject[] array, int addIndex, int removeIndex, int currentNumber, int maxNumber)
	{
		inv_go=go;
		inv_array=array;
		inv_addIndex=addIndex;
		inv_removeIndex=removeIndex;
		inv_currentNumber=currentNumber;
		inv_maxNumber=maxNumber;
	}

#endregion

#region public methods
	/// <summary>
	/// Spawning runs on the physics step, so its pace follows the fixed timestep rather than the
	/// frame rate.
	/// </summary>
	void FixedUpdate ()
	{
		if (enableUpdate) 
		{
			checkNextObstacle ();
		}
	}
	
	/// <summary>
	/// When showPoints is set, draws this player's total at the top left for a local player and at
	/// the top right otherwise.
	/// </summary>
	void OnGUI ()
	{
		if (showPoints) 
		{

			switch ( playerConnection)
			{
				case PlayerConnectionType.local:
					GUI.Label( player1_topLeftRect, player.GetComponent<points_control>().total.ToString());
					break;
				default:
					GUI.Label( player2_topRightRect, player.GetComponent<points_control>().total.ToString());
					break;
			}
		}else
		{

		}
		
	}

	/// <summary>
	/// Writes at the write position and wraps it; e.g. with max_cones1 6 the positions go 0 to 5
	/// and back to 0, replacing that slot's contents.
	/// </summary>
	public void AddFreeCone1 (GameObject cone1)
	{
		free_cones1[add_vector_pos_Cones1] = cone1;
		add_vector_pos_Cones1 = (add_vector_pos_Cones1 + 1) % max_cones1;
	}

	/// <summary>
	/// Same ring write for the second cone type.
	/// </summary>
	public void AddFreeCone2 (GameObject cone2)
	{
		free_cones2[add_vector_pos_Cones2] = cone2;
		add_vector_pos_Cones2 = (add_vector_pos_Cones2 + 1) % max_cones2;
	}
	
	/// <summary>
	/// Same ring write for low fences.
	/// </summary>
	public void AddFreeFence (GameObject fence)
	{
		free_fences[add_vector_pos_Fences] = fence;
		add_vector_pos_Fences = (add_vector_pos_Fences + 1) % max_fences;
	}

	/// <summary>
	/// Same ring write for tall fences.
	/// </summary>
	public void AddFreeFenceTall (GameObject fence)
	{
		free_fences_tall[add_vector_pos_FencesTall] = fence;
		add_vector_pos_FencesTall = (add_vector_pos_FencesTall + 1) % max_fences_tall;
	}
#endregion

}
