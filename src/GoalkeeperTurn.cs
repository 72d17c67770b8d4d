/*
 * Rolls the object about Z, from the rotation captured in init toward angle. A 0–1 progress value
 * drives the roll. init must come before update and reset.
 */
using UnityEngine;

public class GoalkeeperTurn : MonoBehaviour {

    public float angle = 0;
    Vector3 initialRotation;
    Vector3 finalRotation;

    public void init()
    {
        initialRotation = transform.eulerAngles;
        finalRotation = new Vector3(0, 0, angle );
    }

    public void update(float accumulatedTime)
    {
        // The Euler angles are interpolated one component at a time. X and Y head to zero.
        transform.eulerAngles = Vector3.Lerp(initialRotation, finalRotation, accumulatedTime);
    }

    public void reset()
    { 
        transform.eulerAngles = initialRotation;
    }
}
