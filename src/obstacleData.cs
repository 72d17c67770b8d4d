using UnityEngine;

/// <summary>
/// One entry of the runner's obstacle map. MGObstacleData carries a whole map over the network as
/// parallel lists of these fields.
/// </summary>
public class obstacleData {

	public float distance;
	public int corridor;
	public int objectIndex;
	public float desviation;

	public obstacleData(float distance, int corridor, int objectIndex, float desviation){
		this.distance = distance;
		this.corridor = corridor;
		this.objectIndex = objectIndex;
		this.desviation = desviation;
	}
}
