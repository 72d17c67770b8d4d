/*
 * Empty MonoBehaviour base shared by actions, field updaters and reference providers.
 */
using UnityEngine;

public class CustomScript : MonoBehaviour {
}
