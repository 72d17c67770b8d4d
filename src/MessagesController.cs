/*
 * Shows one in-game message by switching groups of GameObjects. SetMessage first hides every group
 * through TurnOffMessages, then activates its own GameObject and the group for the requested type.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagesController : MonoBehaviour {
	public GameObject[] waiting_for_players;
	public GameObject[] starting;
	public GameObject[] shoot;
	public GameObject[] connection_lost;

	public void SetMessage (Type_Ingame_Message message_type)
	{
		TurnOffMessages ();

		this.gameObject.SetActive (true);

		// none and game_end leave every group hidden while this object stays active.
		switch (message_type)
		{
			case Type_Ingame_Message.none:
				break;
			case Type_Ingame_Message.starting:
				foreach (GameObject go in starting) {
					go.SetActive (true);
				}
				break;
			case Type_Ingame_Message.shoot:
				foreach (GameObject go in shoot) {
					go.SetActive (true);
				}
				break;
			case Type_Ingame_Message.waiting_for_players:
				foreach (GameObject go in waiting_for_players) {
					go.SetActive (true);
				}
				break;
			case Type_Ingame_Message.game_end:
				break;
			case Type_Ingame_Message.connection_lost:
				foreach (GameObject go in connection_lost) {
					go.SetActive (true);
				}
				break;
		}
	}

	public void TurnOffMessages ()
	{
		// The null checks let unassigned groups be skipped when hiding.
		if (waiting_for_players != null) {
			foreach (GameObject go in waiting_for_players) {
				go.SetActive (false);
			}
		}
		if (starting != null) {
			foreach (GameObject go in starting) {
				go.SetActive (false);
			}
		}
		if (shoot != null) {
			foreach (GameObject go in shoot) {
				go.SetActive (false);
			}
		}
		if (connection_lost != null) {
			foreach (GameObject go in connection_lost) {
				go.SetActive (false);
			}
		}
	}
}
