/*
 * Supplies target points for super shots from marker transforms in the scene, read as world
 * positions, adding random jitter or a random side choice on each call.
 */
using System;
using UnityEngine;

public class shoot_region_provider : MonoBehaviour
{
	public Transform center;

	public Vector2 deviation_in_center;

	/// <summary>
	/// In GetAroundCenterNoCenter, x is the base reach below the center and y the extra random
	/// reach added to it.
	/// </summary>
	public Vector2 min_rnd_deviation_out_center;

	public Transform top_left;

	public Transform bottom_right;

	public Transform extreme_right;

	public Transform extreme_up;

	public Transform close_distance;

	public Transform middle_distance;

	public Transform far_distance;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public float GetExtremeX()
	{
		// Mirrors x across zero half of the time: an extreme_right at x 3 gives 3 or -3.
		if (UnityEngine.Random.value >= 0.5f)
		{
			return -this.extreme_right.position.x;
		}
		return this.extreme_right.position.x;
	}

	public float GetExtremeY()
	{
		return this.extreme_up.position.y;
	}

	public float GetMiddleZ()
	{
		return this.middle_distance.position.z;
	}

	public float GetCloseZ()
	{
		return this.close_distance.position.z;
	}

	public float GetFarZ()
	{
		return this.far_distance.position.z;
	}

	public Vector3 GetCenter()
	{
		return this.center.position;
	}

	public Vector3 GetAroundCenter()
	{
		return this.center.position + new Vector3(UnityEngine.Random.Range(-this.deviation_in_center.x, this.deviation_in_center.x), UnityEngine.Random.Range(-this.deviation_in_center.y, this.deviation_in_center.y), 0f);
	}

	public Vector3 GetAroundCenterNoCenter()
	{
		// The x range runs from minus (x plus a random fraction of y) of
		// min_rnd_deviation_out_center up to deviation_in_center.x: with (1, 2) and 1.5 the low
		// end falls between -1 and -3 and the high end is 1.5.
		return this.center.position + new Vector3(UnityEngine.Random.Range(-(this.min_rnd_deviation_out_center.x + UnityEngine.Random.value * this.min_rnd_deviation_out_center.y), this.deviation_in_center.x), UnityEngine.Random.Range(-this.deviation_in_center.y, this.deviation_in_center.y), 0f);
	}

	public Vector3 GetSide()
	{
		if (UnityEngine.Random.value <= 0.5f)
		{
			return new Vector3(this.top_left.position.x, this.center.position.y, this.top_left.position.z);
		}
		// Both sides keep top_left's z and the center's height.
		return new Vector3(this.bottom_right.position.x, this.center.position.y, this.top_left.position.z);
	}

	public Vector3 GetFarHighPosition()
	{
		// The three high positions share this pattern: x jittered around the center, y and z taken
		// from one distance marker.
		return new Vector3(this.center.position.x + UnityEngine.Random.Range(-this.deviation_in_center.x, this.deviation_in_center.x), this.far_distance.position.y, this.far_distance.position.z);
	}

	public Vector3 GetMiddleHighPosition()
	{
		return new Vector3(this.center.position.x + UnityEngine.Random.Range(-this.deviation_in_center.x, this.deviation_in_center.x), this.middle_distance.position.y, this.middle_distance.position.z);
	}

	public Vector3 GetCloseHighPosition()
	{
		return new Vector3(this.center.position.x + UnityEngine.Random.Range(-this.deviation_in_center.x, this.deviation_in_center.x), this.close_distance.position.y, this.close_distance.position.z);
	}

	public Vector3 GetPinPointCorner()
	{
		if (UnityEngine.Random.value <= 0.5f)
		{
			return this.top_left.position;
		}
		// Takes top_left's height with bottom_right's x and z.
		return new Vector3(this.bottom_right.position.x, this.top_left.position.y, this.bottom_right.position.z);
	}
}
