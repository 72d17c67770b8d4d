/*
 * Maps a shot time to points through parallel arrays: the first range that holds the time gives
 * the score at the same index, and no match gives 0.
 */
using UnityEngine;

public class PointsTable : MonoBehaviour {

	public RangeFloat[] times;
	public int[] scores;


	public int getScore(float time)
	{
		for(int i=0; i<times.Length; i++)
		{
			if(times[i].isInRange(time)){
				return scores[i];
			}
		}

		return 0;
	}
}
