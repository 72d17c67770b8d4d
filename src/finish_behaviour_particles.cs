/*
 * When the scene starts, creates one particle effect at each of the topLeft and topRight markers,
 * parents each to its marker, and tilts both markers -40 degrees about their x axis.
 * initiateParticles later plays both effects and asks the AudioControl on soundHolder for the
 * firetracker and cheering sounds.
 */
using UnityEngine;

public class finish_behaviour_particles : MonoBehaviour {
	
	public GameObject particles1_prefab;
	public GameObject particles2_prefab;
	GameObject part1,part2;
	public GameObject topLeft,topRight;

	public GameObject soundHolder;

	// Use this for initialization
	void Start () {
		part1 = Instantiate(particles1_prefab,topLeft.transform.position,Quaternion.identity)as GameObject;
		part2 = Instantiate(particles2_prefab,topRight.transform.position,Quaternion.identity)as GameObject;
		part1.transform.parent=topLeft.transform;
		part2.transform.parent=topRight.transform;
		
		// The effects are already parented, so this rotation turns them along with their markers.
		topLeft.  transform.Rotate(Vector3.right,-40);
		topRight.transform.Rotate(Vector3.right,-40);
	

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void initiateParticles()
	{

		part1.GetComponent<ParticleSystem>().Play();
		part2.GetComponent<ParticleSystem>().Play();


		soundHolder.GetComponent<AudioControl>().playAudio_FireTracker();
		soundHolder.GetComponent<AudioControl>().playAudio_PeopleCheering();
	}
}
