/*
 * Turns five stat values into pentagon vertex offsets from a centre point and passes them to a
 * pentagon_creator.
 */
using UnityEngine;



public class draw_char_line : MonoBehaviour {

    public pentagon_creator pentagon;
    public Transform center;
    public Transform[] pointers;

    Vector3[] coords = new Vector3[5];

    public void UpdateCoords(int power, int velocity, int skill, int precision, int mental) {
        // Each stat divided by 5 is the fraction of the way toward its pointer, so 3 lands 60
        // percent of the way; offsets are relative to centre.
        coords[0] = (Vector3.Lerp(center.position, pointers[0].position, power / 5f) - center.position);
        coords[1] = (Vector3.Lerp(center.position, pointers[1].position, velocity / 5f) - center.position);
        coords[2] = (Vector3.Lerp(center.position, pointers[2].position, skill / 5f) - center.position);
        coords[3] = (Vector3.Lerp(center.position, pointers[3].position, precision / 5f) - center.position);
        coords[4] = (Vector3.Lerp(center.position, pointers[4].position, mental / 5f) - center.position);

        pentagon.UpdatePentagon(coords);

    }
}
