using UnityEngine;

public class floor_behaviour_veryold : MonoBehaviour {

	private float movement_ratio; //World - Art assets delta scale
	public float speed=-5;
	public bool turnRight;
	// Use this for initialization
	void Start () {

	}
	
	void Awake()
	{
		movement_ratio=1.0f;
	}
	
	// Update is called once per frame
	void Update () {
	if(turnRight)
	{
			MoveTextureOffset(new Vector2(-speed,0)*Time.deltaTime);
	}
	else
	{
		MoveTextureOffset(new Vector2(speed,0)*Time.deltaTime);
	}
	}
		
	public void MoveTextureOffset(Vector2 adv) //The main periodicity of the system
	{

		// Adds to the current offset each frame, so scrolling builds up at speed units per second.
		renderer.material.mainTextureOffset+=adv*movement_ratio;
	}
}
