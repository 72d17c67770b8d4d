/*
 * A layout: a start point and ordered point transforms copied by SkillPointsTemplatesController.
 */
using UnityEngine;

public class SkillPointsTemplate : MonoBehaviour
{
	public Transform startPoint;

	public Transform[] points;
}
