using UnityEngine;

/// <summary>
/// Range float.
/// </summary>
[System.Serializable]
public class RangeFloat {

	/// <summary>
	/// The minimum.
	/// </summary>
	public float min;
	/// <summary>
	/// The max.
	/// </summary>
	public float max;

	/// <summary>
	/// Initializes a new instance of the <see cref="RangeFloat"/> class.
	/// </summary>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public RangeFloat(float min, float max)
	{
		this.min = min;
		this.max = max;
	}

	/// <summary>
	/// Determines if is in range the specified value.
	/// </summary>
	/// <returns><c>true</c> if is in range the specified value; otherwise, <c>false</c>.</returns>
	/// <param name="value">Value.</param>
	public bool isInRange(float value) {
		// Both ends are inclusive. With min 0 and max 1, both 0 and 1 are in range. If min exceeds
		// max, no value is in range.
		return (value >= min && value <= max);
	}

	public override string ToString ()
	{
		// Uses the current culture, so 0.5 may print as 0,5.
		return "(" + this.min + ", " + this.max + ")";
	}
}
