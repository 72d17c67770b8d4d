using UnityEngine;

/// <summary>
/// Its Update starts disabled and its show and hide methods have empty bodies.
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
		base.enabled = false;
	}

	public void Config()
	{
	}

	public void ShowSSImage(Type_TurnGame_Current_Player player)
	{
	}

	public void ShowGKImage()
	{
	}

	private void Update()
	{
	}

	public void HideEverything()
	{
	}
}
