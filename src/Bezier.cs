/*
 * Evaluates a quadratic Bézier curve at t for floats, 2D and 3D points as (1−t)²p0 + 2t(1−t)p1 +
 * t²p2, so t=0 gives p0 and t=1 gives p2.
 */
using UnityEngine;

public class Bezier
{ 
	public Bezier() { }

	public static float CCBezier(float p0, float p1, float p2, float t)
	{
		return Mathf.Pow (1 - t,  2) * p0 + 2 * t * (1 - t) * p1 + t*t*p2;

	}

	public static Vector2 CCBezier2(Vector2 p0, Vector2 p1, Vector2 p2, float t)
	{
		return Mathf.Pow (1 - t,  2) * p0 + 2 * t * (1 - t) * p1 + t*t*p2;
		
	}

	public static Vector3 CCBezier3(Vector3 p0, Vector3 p1, Vector3 p2, float t)
	{
		return Mathf.Pow (1 - t,  2) * p0 + 2 * t * (1 - t) * p1 + t*t*p2;
		
	}
}
