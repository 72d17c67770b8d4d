using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The runner's contact handler: an obstacle the runner touches reaches the runner and its
/// animation, costs the race speed until the rules refresh it, and scores its hit or bad points;
/// an obstacle left behind untouched scores its good points, or, for a cone or pennant passed on
/// the wrong side, its bad points.
/// </summary>
public class collision_control : MonoBehaviour {

	public GameObject gameController;
	public PlayerControlAnimated playerControlAnimated;
	public PlayerControlAnimated_Remote playerControlAnimated_Remote;
	public GameObject soundHolder;
	public PlayerConnectionType playerConnectionType;

	/// <summary>Obstacles already scored, so that each counts once.</summary>
	private List<GameObject> scored = new List<GameObject>();

	void OnTriggerEnter(Collider other)
	{
		GameObject obstacle = obstacleOf(other.transform);
		if (obstacle == null || scored.Contains(obstacle))
			return;
		scored.Add(obstacle);
		game_control board = gameController.GetComponent<game_control>();
		AnimationControl animationControl = GetComponent<AnimationControl>();
		AudioControl audioControl = soundHolder.GetComponent<AudioControl>();
		points_control points = GetComponent<points_control>();
		bool lowFence = isInstanceOf(obstacle, board.fence_prefab);
		if (lowFence || isInstanceOf(obstacle, board.fence_tall_prefab)) {
			if (lowFence) {
				audioControl.playAudio_HitdownFence();
				animationControl.HitToFenceDown();
				points.addPoints(game_rules.fenceDown_bad);
			} else {
				audioControl.playAudio_HitHighFence();
				animationControl.HitToFenceHigh();
				points.addPoints(game_rules.fenceTall_bad);
			}
			if (playerConnectionType == PlayerConnectionType.local)
				playerControlAnimated.setHitToFence();
			else
				playerControlAnimated_Remote.setHitToFence();
		} else {
			audioControl.playAudio_HitCone();
			animationControl.hitToCone();
			points.addPoints(pointsOf(board, obstacle, game_rules.cone1_hit, game_rules.cone2_hit, game_rules.pennant_left_hit, game_rules.pennant_right_hit));
		}
		// The stumble halves the race speed; the rules give back the level's speed a second later.
		game_rules.speed = game_rules.speed / 2f;
		CancelInvoke("refreshSpeed");
		Invoke("refreshSpeed", 1f);
	}

	void refreshSpeed()
	{
		gameController.transform.parent.GetComponent<game_control_full>().gameRules.GetComponent<game_rules_refresh>().initiate();
	}

	void FixedUpdate()
	{
		if (gameController == null)
			return;
		game_control board = gameController.GetComponent<game_control>();
		points_control points = GetComponent<points_control>();
		scored.RemoveAll(go => go == null);
		foreach (Transform child in board.obstacles_folder) {
			GameObject obstacle = child.gameObject;
			if (child.position.z > transform.position.z - 1f || scored.Contains(obstacle))
				continue;
			if (isInstanceOf(obstacle, board.fence_prefab)) {
				scored.Add(obstacle);
				points.addPoints(game_rules.fenceDown_good);
			} else if (isInstanceOf(obstacle, board.fence_tall_prefab)) {
				scored.Add(obstacle);
				points.addPoints(game_rules.fenceTall_good);
			} else if (isInstanceOf(obstacle, board.cone1_prefab) || isInstanceOf(obstacle, board.cone2_prefab)
			           || isInstanceOf(obstacle, board.pennant_left_prefab) || isInstanceOf(obstacle, board.pennant_right_prefab)) {
				scored.Add(obstacle);
				// Cone 1 and the left pennant are passed on their left, cone 2 and the right pennant on their right.
				bool passedLeft = transform.position.x < child.position.x;
				bool mustPassLeft = isInstanceOf(obstacle, board.cone1_prefab) || isInstanceOf(obstacle, board.pennant_left_prefab);
				if (passedLeft == mustPassLeft) {
					soundHolder.GetComponent<AudioControl>().playAudio_CorrectArea();
					points.addPoints(pointsOf(board, obstacle, game_rules.cone1_good, game_rules.cone2_good, game_rules.pennant_left_good, game_rules.pennant_right_good));
				} else {
					soundHolder.GetComponent<AudioControl>().playAudio_WrongArea();
					points.addPoints(pointsOf(board, obstacle, game_rules.cone1_bad, game_rules.cone2_bad, game_rules.pennant_left_bad, game_rules.pennant_right_bad));
				}
			}
		}
	}

	/// <summary>The object under the board's obstacles folder that holds this collider, or null.</summary>
	private GameObject obstacleOf(Transform part)
	{
		game_control board = gameController.GetComponent<game_control>();
		while (part != null && part.parent != board.obstacles_folder)
			part = part.parent;
		return part == null ? null : part.gameObject;
	}

	private bool isInstanceOf(GameObject obstacle, GameObject prefab)
	{
		return prefab != null && obstacle.name == prefab.name + "(Clone)";
	}

	private float pointsOf(game_control board, GameObject obstacle, float cone1, float cone2, float pennantLeft, float pennantRight)
	{
		if (isInstanceOf(obstacle, board.cone1_prefab)) return cone1;
		if (isInstanceOf(obstacle, board.cone2_prefab)) return cone2;
		if (isInstanceOf(obstacle, board.pennant_left_prefab)) return pennantLeft;
		return pennantRight;
	}
}
