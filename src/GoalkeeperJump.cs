/*
 * Pressing Space starts a goalkeeper dive. init picks one random index, which is shared by
 * destinies, anchors and timesToComplete, so those three arrays must line up. Update then moves
 * the object along a Bezier.CCBezier3 curve from the origin through the anchor to the destiny.
 * GoalkeeperTurn is given the same 0–1 progress value, so the roll finishes when the dive does.
 * When the dive ends, reset runs two seconds later and restores the position and rotation.
 */
using UnityEngine;

public class GoalkeeperJump : MonoBehaviour {

	public Transform[] destinies;
	public Transform[] anchors;
	public float[] timesToComplete;
	public GoalkeeperTurn goalkeeperTurn;
	
	private Vector3 origin;
	private Vector3 anchor;
	private Vector3 destiny;
	private float accumulatedTime;
	private float timeFactor;
	
	private bool run = false;
	// Use this for initialization

	void init () {
		origin = transform.position;
		int rnd = Random.Range(0, destinies.Length);
		destiny = destinies[rnd].position;
		anchor = anchors[rnd].position;
		// Turns progress per second into a rate. For example, a time of 0.5 gives a factor of 2,
		// so progress reaches 1 after half a second.
		timeFactor = 1f/timesToComplete[rnd];
		accumulatedTime = 0f;
		transform.position = origin;
		
		float diff = origin.x-destiny.x;
		print(diff);
		if(diff>0f){
			print("giro 90");
			// A positive diff means the destiny lies at a lower x than the origin, so the
			// goalkeeper rolls 90 degrees.
			goalkeeperTurn.angle = 90f;
		}else if(diff<0f){
			print("giro -90");
			goalkeeperTurn.angle = -90f;
		}else{
			print("giro ZERO");
			goalkeeperTurn.angle = 0;
		}
		// This must run after the angle is set, because init reads angle to build its target
		// rotation.
		goalkeeperTurn.init();
		run = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(run){
			accumulatedTime+=Time.deltaTime*timeFactor;
			if(accumulatedTime>1f)
				accumulatedTime=1f;
			transform.position = Bezier.CCBezier3(origin, anchor, destiny ,accumulatedTime);
			goalkeeperTurn.update (accumulatedTime);
			// An exact comparison works here because the value was clamped to 1 just above.
			if(accumulatedTime==1f){
				// Disabling the component stops Update, so Space is ignored until reset enables it
				// again.
				enabled = false;
				Invoke("reset",2f);
			}
		}else if(Input.GetKeyDown(KeyCode.Space)){
			init ();
		}
	}
	
	void reset(){
		transform.position = origin;
		goalkeeperTurn.reset();
		run = false;
		enabled = true;
	}
}
