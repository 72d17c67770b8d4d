using UnityEngine;

public class floor_behaviour : MonoBehaviour {

	private float movement_ratio; //World - Art assets delta scale
	public float speed;
    public float speedFloor=-0.3f;
	private float sequence;
	public bool turnRight=true;

    public float meters_of_camp = 12.8f;
	//Attributes for calculate distance in the floor
	public Transform upPosition;
	public float distance;
	private float newSpeed;
	private float time;
	
	
	void Start () {
		sequence=0;
		distance=0;
		newVelocity();
	}
	
	void Awake() 
	{
        movement_ratio = 1.0f;
        heighOfCamp();
		// Update runs only after some other script enables this component.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Caches game speed. distance adds speed times time: speed 2 for 3 s adds 6.
		if(newSpeed!=game_rules.speed)
		{
			newVelocity();
		}

		if(turnRight)
		{
			distance+=newSpeed*Time.deltaTime;
			sequence+=speed*Time.deltaTime;
			// Wraps only when speed is negative, keeping -sequence between 0 and 1 as the offset.
			if(sequence<=-1)
				sequence+=1;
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
		   // Sets the offset outright rather than adding to it, because sequence already holds the
		   // running total.
		   renderer.material.mainTextureOffset = adv;
	}
	
    public float heighOfCamp() //Height of the camp for calculate the time
    {
        // Replaces the inspector value with upPosition's z; upPosition must be assigned before
        // Awake.
        return meters_of_camp=upPosition.position.z;
    }

	private void newVelocity() //For implement the new velocity (movement posibility)
	{
		newSpeed=game_rules.speed;
	}
}
