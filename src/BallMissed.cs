/*
 * Animates a missed ball bouncing along the ground as a chain of Bezier hops, each shorter, lower
 * and faster than the last. SetInitialTimeFactor must be called first: it sets the hop speed and
 * the energy lost per hop, and starts the first hop. Update moves along the current hop and calls
 * rebound when it ends. Once energy runs out, the component stops itself, restores the ball's
 * height, and one second later notifies BallController and removes itself.
 */
using UnityEngine;

public class BallMissed : MonoBehaviour {


	public BallController ballController;


	public RotateBall rotateBall;

	public GameObject groundMarker; //Deformación al golpear el suelo.

	float dispelFactor;


	public Vector3 direction;

	public float timeToRebound = 0.3f;
	public float baseHeight = 4.0f;

	public int rebounds = 3;

	public float consecutive_rebounds_vel_multiplier=1.5f;

	float accumulatedTime;
	float timeFactor;
	Vector3 origin;
	Vector3 destiny;
	Vector3 anchor;

	private float energyFactor=1;


	public void SetInitialTimeFactor (float time_to_complete) {
		// rebound multiplies this by the multiplier before each hop. For example, with a time of 1
		// and a multiplier of 1.5, the first hop runs at 1 unit of progress per second, the next
		// at 1.5.
		timeFactor=1/(time_to_complete*consecutive_rebounds_vel_multiplier);
		// With the default 3 rebounds, each hop removes a third of the energy. Hop length and arc
		// height therefore shrink from 2/3 to 1/3 of baseHeight.
		dispelFactor= 1/(float)rebounds;
		rebound();
	}

	void rebound () {
		if(energyFactor>0f) {

			SG_SoundsPlayer.playBallReboundSound();



			origin = gameObject.transform.position;
		
			accumulatedTime = 0f;
			
			energyFactor -= dispelFactor;
			energyFactor = energyFactor>0 ? energyFactor:0;
			
			timeFactor *= consecutive_rebounds_vel_multiplier;
			
			destiny = direction.normalized;
			destiny *= baseHeight*energyFactor;
			destiny += origin;
			
			// importante para que la pelota rebote sobre el eje de la altura
			destiny.y = origin.y;
			
			anchor = getAnchorPoint( origin, destiny, energyFactor );
		}
		else {
			rotateBall.enabled = false;
			// Update stops here, so the notification is scheduled once.
			enabled = false;

			// reposicionar correctamente al sacarla del suelo
			Vector3 correctedPos = ballController.transform.position;
			correctedPos.y = origin.y;
			ballController.transform.position = correctedPos;
			
			Invoke("notifyBallController", 1.0f);
		}
		
	}

	void notifyBallController () {
		ballController.ballMissed ();
		Destroy(this);
	}


	private Vector3 getAnchorPoint (Vector3 origin, Vector3 destiny, float multiplier) {
		Vector3 anchor = Vector3.Lerp(origin, destiny, 0.5f);
		anchor.y += baseHeight*multiplier;
		return anchor;
	}

	
	void Update () {
		accumulatedTime += Time.deltaTime * timeFactor;
		
		if(accumulatedTime > 1) {
			accumulatedTime = 1;
		}

		transform.position = Bezier.CCBezier3(origin, anchor, destiny, accumulatedTime);


		
		if(accumulatedTime == 1) {
			rebound();
		}
	}

}
