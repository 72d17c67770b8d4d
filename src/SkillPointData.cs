/*
 * Holds the direction assigned to a skill point object.
 */
using UnityEngine;

public class SkillPointData : MonoBehaviour
{
	public Type_SkillGame_Direction direction;
}
