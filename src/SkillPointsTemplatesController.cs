/*
 * Lays out skill points by copying local positions from a stored template, indexed by the enum's
 * number.
 */
using UnityEngine;

public class SkillPointsTemplatesController : MonoBehaviour
{
	public SkillPointsTemplate[] templates;

	public void placePoints(Transform startPoint, Transform[] points, Type_SkillGame_Points_Template template)
	{
		SkillPointsTemplate skillPointsTemplate = this.templates[(int)template];
		Transform[] template_points = skillPointsTemplate.points;
		startPoint.localPosition = skillPointsTemplate.startPoint.localPosition;
		// The loop follows points, so the template must hold at least as many points.
		for (int i = 0; i < points.Length; i++)
		{
			points[i].localPosition = template_points[i].localPosition;
		}
	}

	public void destroy()
	{
	}
}
