/*
 * Declares a MonoBehaviour with no members, so adding it changes no behaviour.
 */
using UnityEngine;

public class change_character : MonoBehaviour
{
}
