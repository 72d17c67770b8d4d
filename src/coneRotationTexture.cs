using UnityEngine;

public class coneRotationTexture : MonoBehaviour {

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
		// turnRight negates speed, so the default -5 scrolls U by +5 per second; the offset keeps
		// growing.
		if(turnRight)
			MoveTextureOffset(new Vector2(-speed,0)*Time.deltaTime);
		else
			MoveTextureOffset(new Vector2(speed,0)*Time.deltaTime);
	}
	
	public void MoveTextureOffset(Vector2 adv) //The main periodicity of the system
	{

		renderer.material.mainTextureOffset+=adv*movement_ratio;
	}
}
