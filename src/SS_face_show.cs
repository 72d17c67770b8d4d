using UnityEngine;

/// <summary>
/// Shows the shooting player's super-shot face; its Update, disabled while nothing is shown, hides
/// the face again once seconds_to_hide have passed.
/// </summary>
public class SS_face_show : MonoBehaviour
{
	public GameObject ss_player_01;

	public GameObject ss_player_02;

	public GameObject ss_gk;

	public float seconds_to_hide;

	private float initial_time;

	private float time_to_hide;

	public void Awake()
	{
		enabled = false;
	}

	public void Config()
	{
	}

	public void ShowSSImage(Type_TurnGame_Current_Player player)
	{
		(player == Type_TurnGame_Current_Player.player1 ? ss_player_01 : ss_player_02).SetActive(true);
		initial_time = Time.time;
		enabled = true;
	}

	public void ShowGKImage()
	{
	}

	private void Update()
	{
		if (Time.time - initial_time >= seconds_to_hide)
		{
			ss_player_01.SetActive(false);
			ss_player_02.SetActive(false);
			enabled = false;
		}
	}

	public void HideEverything()
	{
	}
}
