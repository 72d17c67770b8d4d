/*
 * Holds timing ranges and per-timing tables set in the inspector; getAccelerationFactor picks the
 * factor for a shot time.
 */
using UnityEngine;

public class PlayersStats : MonoBehaviour {

	public float[] failurePercent;

	public RangeFloat[] timing;
	public RangeFloat perfectTiming;
	public RangeFloat averageTiming;

	public float[] accelerationFactor;

    public float[] handicap_delay;

	

	public bool isAverageTiming(float time)
	{
		return averageTiming.isInRange(time);
	}

	
	public bool isPerfectTiming(float time)
	{
		return perfectTiming.isInRange(time);
	}


	public float getAccelerationFactor(float time)
	{
		float factor = 1f;

		
		// Perfect is tested first, so a time in both ranges gets accelerationFactor[0]; a time in
		// neither gets index 2, so the array needs three entries.
		if(isPerfectTiming(time))
			factor = accelerationFactor[0];
		else if(isAverageTiming(time))
			factor = accelerationFactor[1];
		else
			factor = accelerationFactor[2];
	
	
		return factor;
	}
	
}
