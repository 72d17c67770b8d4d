/*
 * Sets up one player of the skill game. Start fixes the player type from the game mode and hands
 * the input controller to the ball, GameReady schedules init after a delay, and init starts the
 * ball and, for CPU players, asks the AI for the first shot. getTimeBetweenPoints turns a pair of
 * point indices into a travel time.
 */
using UnityEngine;

public class SG_PlayerConfig : MonoBehaviour 
{
	public GizmoDirectionController gizmo_direction_controller;

	public int id;
	
	public int hits;
	public int missed;

	public float score;
	public int scoreMultiplier = 1;

	public PLAYERTYPE playerType;

	public int skillLevel;
	public float timeCorrection = 1f;

	public BallController ballController;
	public SkillInputController skillInputController;

	public ChainsMessagesHandler chainsMessageHandler;

	public Transform[] points;
	public float[] timesBetweenPoints;

	public float lastShotTime;

	// Use this for initialization
	void Start () 
	{
		switch(GameOptions.game_mode)
		{
			case Type_Mode.cpu:
				// Player 0 keeps its inspector type in every mode; only the other player becomes
				// CPU, local or remote.
				if(id != 0)
					playerType = PLAYERTYPE.CPU;
				break;

			case Type_Mode.versus_local:
				if(id != 0)
					playerType = PLAYERTYPE.LOCAL;
				break;

			case Type_Mode.versus_net:
				if(id != 0)
					playerType = PLAYERTYPE.REMOTE;
				break;
		}

		ballController.skillInputController = skillInputController;
	}


	public void GameReady()
	{
        // On Net Games we need some time to load char in each other gitcs.
        int initTimeValue = playerType == PLAYERTYPE.REMOTE ? 9 : 4;
		Invoke("init", initTimeValue);
	}

	public void SetSkillLevel(int level)
	{
		skillLevel = level;
	}

	// Use this for initialization
	public void init () 
	{
		scoreMultiplier = 1;
		ballController.init();

		if(playerType == PLAYERTYPE.CPU)
			notifyAI();
		
	}

	public void notifyAI()
	{
        skillInputController.nextShot(points[ballController.destinyIndex].GetComponent<SkillPointData>().direction);
	}

	public float getTimeBetweenPoints(int originIndex, int destinyIndex)
	{
		// timesBetweenPoints is a flattened square table with one row per origin; with 6 points,
		// origin 2 and destiny 4 read index 2*6+4 = 16.
		int index = (originIndex * points.Length) + destinyIndex;

		return timesBetweenPoints[index] * timeCorrection;
	}

	public void gameEnd()
	{
		skillInputController.enabled = false;
		ballController.gameEnd();

	}
}
