/*
 * Holds two flags about a goalkeeper outcome; it has no behaviour.
 */
using UnityEngine;

public class GK_result
{
	public bool catches_ball;
	public bool max_quality;
}
