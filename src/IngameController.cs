using UnityEngine;

/// <summary>
/// Main behaviour component that represents a game mode, or round of game, or whatever.
/// All specific behaviours only need to inherit from this class.
/// </summary>
public class IngameController : MonoBehaviour {

	GameObject[] players;
	PlayerData[] pdata;

	public virtual void CharactersLoaded(GameObject[] players_, PlayerData[] pdata_)
	{

	}
	public virtual void NotifyCharacterReady (Type_TurnGame_Current_Player player_index)
	{

	}
}
