/*
 * Holds a private enum of in-game menu states and no other members.
 */
using UnityEngine;

public class ingame_menu : MonoBehaviour{

	private enum Type_Ingame_Menu_Status{
		main_menu = 0,
		puzzle_difficulty = 1,
		puzzle_end = 2,
		help = 3
	}
}
