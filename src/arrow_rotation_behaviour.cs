/*
 * Spins the object about its forward axis at 180 degrees per second, in the direction turningRight
 * picks.
 */
using UnityEngine;

public class arrow_rotation_behaviour : MonoBehaviour {

	public float timeToRotate=5;
	public float timeMult;
	public float accum_time;
	public bool turningRight=true;
	void Start () {
		// accum_time reaches 1 after timeToRotate seconds (5 s by default) and is then reset to 0.
		timeMult=1/timeToRotate;
	}
	
	// Update is called once per frame
	void Update () {
		accum_time+=Time.deltaTime*timeMult;
		if(turningRight)
	   {
		   if(accum_time<1)
		   {
			   // Time.deltaTime*360/2 gives 180 degrees per second, one full turn every two
			   // seconds.
			   transform.Rotate(Vector3.forward,Time.deltaTime*360/2);
		   }
		   else
			{
				transform.Rotate(Vector3.forward,Time.deltaTime*360/2);
				accum_time=0;
			}
	   }
		else
		{
			if(accum_time<1)
			{
				transform.Rotate(Vector3.forward,-Time.deltaTime*360/2);
			}
			else
			{
				transform.Rotate(Vector3.forward,-Time.deltaTime*360/2);
				accum_time=0;
			}
			
		}
	}
}
