/*
 * Turns an integer difficulty level into gameplay settings and writes them onto other scene
 * objects: the game_control components on map_generator and oponent_dumbness, the static
 * game_rules.speed, and the game_rules_refresh component on gameRulesRefresh, which gets the same
 * speed. Against the CPU, levels -2 and -1 are fixed presets. Every other level scales the
 * original_* fields by their percentage_* factors. The remote-or-local setter applies the same
 * scaling to map length, obstacle spacing and speed. Both setters read these inspector fields when
 * they are called, so a changed field takes effect on the next call.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {
 
	/// <summary>
	/// Its game_control receives the map length and the obstacle spacing.
	/// </summary>
	public GameObject map_generator;
	public GameObject oponent_dumbness;
	public GameObject gameRulesRefresh;	

	//Dumbness
	public float original_oponent_dumbness = 0.90f;
	public float percentage_dumbness = 0.01f;

	//Max_meters
	public int original_max_meters = 500;
	/// <summary>
	/// Each level adds this fraction of original_max_meters: level 3 gives floor(500 + 500*0.1*3) =
	/// 650 meters, and level -3 gives 350.
	/// </summary>
	public float percentage_max_meters = 0.1f;
	
	//Dist_obstacles_same_corridor
	public Vector2 original_dist = new Vector2(20.0f,40.0f);
	/// <summary>
	/// Each level removes this fraction of original_dist.x: level 3 gives 20 - 20*0.05*3 = 17. At
	/// level 20 the result reaches 0, and the setters then store a fixed floor value instead.
	/// </summary>
	public float percentage_original_dist_x = 0.05f;
	public float percentage_original_dist_y = 0.05f;
	

	//Velocity
	public float original_speed = 13.5f;
	/// <summary>
	/// Speed grows linearly with level: level 3 gives 13.5 + 13.5*0.01*3 = 13.905. Unlike spacing
	/// it has no floor, so with these defaults a level below -100 makes it negative.
	/// </summary>
	public float percentage_original_speed = 0.01f;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	/// <summary>
	/// Levels -2 and -1 are fixed presets that set opponent dumbness to 0.45 and opponent length to
	/// 1000. They differ only in map length (100 against 1000) and upper obstacle spacing (25
	/// against 28). Any other value, including other negatives, goes through the percentage
	/// formulas.
	/// </summary>
	public void setLevel_VS_CPU(int level){
		if(level == -2){
			map_generator.GetComponent<game_control>().max_meters = 100;
			map_generator.GetComponent<game_control>().dist_obstacles_same_corridor = new Vector2(16.0f,25.0f);			
			oponent_dumbness.GetComponent<game_control>().dumbness = 0.45f;
			oponent_dumbness.GetComponent<game_control>().max_meters = 1000;
			
			// game_rules.speed is reached through the type, so it is shared static state. It is
			// copied into the refresh component straight away so that both hold the same value.
			game_rules.speed = original_speed;
			gameRulesRefresh.GetComponent<game_rules_refresh>().speed = game_rules.speed;
		}else if(level == -1){
			map_generator.GetComponent<game_control>().max_meters = 1000;
			map_generator.GetComponent<game_control>().dist_obstacles_same_corridor = new Vector2(16.0f,28.0f);
			oponent_dumbness.GetComponent<game_control>().dumbness = 0.45f;
			oponent_dumbness.GetComponent<game_control>().max_meters = 1000;
			
			game_rules.speed = original_speed;
			gameRulesRefresh.GetComponent<game_rules_refresh>().speed = game_rules.speed;
		}else{
			// Mathf.Floor and the int cast drop the fractional meters, and both objects get the
			// same length.
			map_generator.GetComponent<game_control>().max_meters = (int)Mathf.Floor(original_max_meters + original_max_meters * percentage_max_meters * level);
			oponent_dumbness.GetComponent<game_control>().max_meters = (int)Mathf.Floor(original_max_meters + original_max_meters * percentage_max_meters * level);
	
			// A spacing that would be zero or negative is replaced by 12, not clamped at 0. With
			// the default 0.05 factors this happens from level 20 on for both x and y.
			if ((original_dist.x - original_dist.x * percentage_original_dist_x * level) <= 0.0f)
				map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.x = 12.0f;
			else
				map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.x = original_dist.x - original_dist.x * percentage_original_dist_x * level;
			
			if ((original_dist.y - original_dist.y * percentage_original_dist_y * level) <= 0) 
				map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.y = 12.0f;
			else 
				map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.y = original_dist.y - original_dist.y * percentage_original_dist_y * level;
			
			
			if ((original_oponent_dumbness - original_oponent_dumbness * percentage_dumbness * level) < 0) 
				oponent_dumbness.GetComponent<game_control>().dumbness = 0.0f; 
			else
				oponent_dumbness.GetComponent<game_control>().dumbness = original_oponent_dumbness - original_oponent_dumbness * percentage_dumbness * level;
			
			oponent_dumbness.GetComponent<game_control>().dumbness = 0.0f;
			game_rules.speed = original_speed + original_speed * percentage_original_speed * level;
			gameRulesRefresh.GetComponent<game_rules_refresh>().speed = game_rules.speed;
			Debug.LogError("Original Speed: " + original_speed + " Percentage: " + percentage_original_speed + " Level: "+ level);
			
			// The values are read back from the components, so the log shows what was actually
			// stored.
			Debug.LogError("LEVEL CONFIGURATION:\nMax meters: " + map_generator.GetComponent<game_control>().max_meters +"\nDist (x): " + map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.x + "\nDist (y): "+map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.y + "\nDumbness: "+ oponent_dumbness.GetComponent<game_control>().dumbness + "\nSpeed: " + gameRulesRefresh.GetComponent<game_rules_refresh>().speed);
		}
	}


	/// <summary>
	/// Uses the same length, spacing and speed formulas as the CPU path, but the spacing floor is
	/// 10 instead of 12. Only map_generator receives a length, and no opponent object is touched.
	/// </summary>
	public void setLevel_VS_REMOTE_or_LOCAL(int level){

		map_generator.GetComponent<game_control>().max_meters = (int)Mathf.Floor(original_max_meters + original_max_meters * percentage_max_meters * level);

		if ((original_dist.x - original_dist.x * percentage_original_dist_x * level) <= 0.0f)
			map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.x = 10.0f;
		else
			map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.x = original_dist.x - original_dist.x * percentage_original_dist_x * level;
		
		if ((original_dist.y - original_dist.y * percentage_original_dist_y * level) <= 0) 
			map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.y = 10.0f;
		else 
			map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.y = original_dist.y - original_dist.y * percentage_original_dist_y * level;
		
		game_rules.speed = original_speed + original_speed * percentage_original_speed * level;
		gameRulesRefresh.GetComponent<game_rules_refresh>().speed = game_rules.speed;
		Debug.LogError("Original Speed: " + original_speed + " Percentage: " + percentage_original_speed + " Level: "+ level);
		
		Debug.LogError("LEVEL CONFIGURATION:\nMax meters: " + map_generator.GetComponent<game_control>().max_meters +"\nDist (x): " + map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.x + "\nDist (y): "+map_generator.GetComponent<game_control>().dist_obstacles_same_corridor.y + "\nDumbness: "+ map_generator.GetComponent<game_control>().dumbness + "\nSpeed: " + gameRulesRefresh.GetComponent<game_rules_refresh>().speed);

		map_generator.GetComponent<game_control>().max_meters = 1000;
		map_generator.GetComponent<game_control>().dist_obstacles_same_corridor = new Vector2(16.0f,25.0f);						
		game_rules.speed = original_speed;
		gameRulesRefresh.GetComponent<game_rules_refresh>().speed = game_rules.speed;

	}



}
