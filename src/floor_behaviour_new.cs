using UnityEngine;

public class floor_behaviour_new : MonoBehaviour {

	private float movement_ratio; //World - Art assets delta scale
	public float speed;
	public Transform upPosition;
	private float sequence;
	public bool turnRight=true;
	
	private float distance;
	
    public float meters_of_camp = 12.8f;
	//Attributes for calculate distance in the floor
	private float newSpeed;
	private float time;
	// Use this for initialization
	void Start () {
		sequence=0;
		distance=0;
		newVelocity();
	}
	
	void Awake() 
	{
		movement_ratio=1.0f;
		heighOfCamp(); //Height of the camp for calculate the time
	}
	
	// Update is called once per frame
	void Update () {
		// Recomputes both rates only when the game speed changes, not every frame.
		if(newSpeed!=game_rules.speed)
		{
			newVelocity();
		}
		if(turnRight)
		{
			distance+=newSpeed*Time.deltaTime;
			sequence+=speed*Time.deltaTime;
			if(sequence<=-1)
				sequence+=1;
			// The offset is set outright from sequence, so wrapping sequence keeps it in range.
			MoveTextureOffset(new Vector2(-sequence,0));
		}
		else
		{
			MoveTextureOffset(renderer.material.mainTextureOffset + new Vector2(speed,0)*Time.deltaTime);
		}
	}

	public float getDistance()
	{
		return distance;
	}
	
	public void MoveTextureOffset(Vector2 adv) //The main periodicity of the system
	{ 
		renderer.material.mainTextureOffset = adv;

	}
	
	private void heighOfCamp() //Height of the camp for calculate the time
	{
		// Replaces the inspector value with upPosition's z; upPosition must be assigned before
		// Awake.
		meters_of_camp=upPosition.position.z;
	}
	
	private void newVelocity() //For implement the new velocity (movement posibility)
	{
		// At game speed 13.62, distance grows by 1 per second and the texture speed is about
		// -0.30.
		newSpeed=game_rules.speed/13.62f;
		speed=game_rules.speed*-0.02222222300f;
	}
}
