/*
 * Base class whose two DestroyFinish overloads do nothing unless overridden.
 */
using UnityEngine;

public class special_shoot_effect : MonoBehaviour {
public virtual void DestroyFinish(){}
public virtual void DestroyFinish(float seconds_to_destroy){}
}
