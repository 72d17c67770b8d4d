/*
 * Unlocks playable characters by name. UnlockCharacter matches each string to a Type_Character
 * value and passes its integer to UpdateCharStatus.UnlockCharacter. Start unlocks a fixed base set
 * of six, and UnlockPack adds one of two groups of thirteen, chosen by a pack number. Together the
 * three name lists cover all thirty-two switch cases, each exactly once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PackUnlocker : MonoBehaviour {

	static Dictionary<string, int> _numberByName;

	// Use this for initialization
	void Start () {
		// Runs whenever this component starts, so the base six are unlocked again for every object
		// that carries it.
		initialUnlock();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Base set of characters. Each name must match a switch label in UnlockCharacter exactly,
	/// including case.
	/// </summary>
	public void initialUnlock(){
		UnlockCharacter("CostaDeMarfil");
		UnlockCharacter("Portugal");
		UnlockCharacter("Iran");
		UnlockCharacter("Belgica");
		UnlockCharacter("Uruguay");
		UnlockCharacter("CostaRica");
	}

	/// <summary>
	/// pack is compared with the integer values of Type_Pack.Pack1 and Type_Pack.Pack2, and any
	/// other value unlocks nothing. Each branch feeds thirteen names through UnlockCharacter.
	/// </summary>
	public void UnlockPack(int pack){
		if (pack == (int)Type_Pack.Pack1){
			UnlockCharacter("Camerun");
			UnlockCharacter("Chile");
			UnlockCharacter("Inglaterra");
			UnlockCharacter("Usa");
			UnlockCharacter("Argelia");
			UnlockCharacter("Argentina");
			UnlockCharacter("Brasil");
			UnlockCharacter("Espana");
			UnlockCharacter("Italia");
			UnlockCharacter("Japon");
			UnlockCharacter("Mexico");
			UnlockCharacter("Rusia");
			UnlockCharacter("Suiza");
		}else if(pack == (int)Type_Pack.Pack2){
			UnlockCharacter("Alemania");
			UnlockCharacter("Bosnia");
			UnlockCharacter("Ghana");
			UnlockCharacter("Grecia");
			UnlockCharacter("Holanda");
			UnlockCharacter("Croacia");
			UnlockCharacter("Ecuador");
			UnlockCharacter("Francia");
			UnlockCharacter("Honduras");
			UnlockCharacter("Australia");
			UnlockCharacter("Colombia");
			UnlockCharacter("Corea");
			UnlockCharacter("Nigeria");
		}
	}

	/// <summary>
	/// Turns a case-sensitive name into its Type_Character index: "Espana" becomes
	/// (int)Type_Character.Espana. A name with no matching case, such as "espana" or "Spain", falls
	/// through the switch, which has no default, and unlocks nothing.
	/// </summary>
	public void UnlockCharacter(string characterName){
		switch (characterName)
		{
		// The cases are in no index order. A new character needs a case here and its name in
		// initialUnlock or in one of the pack lists.
		case "Colombia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Colombia);
			break;
		case "Alemania":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Alemania);
			break;
		case "Argelia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Argelia);
			break;
		case "Argentina":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Argentina);
			break;
		case "Australia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Australia);
			break;
		case "Belgica":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Belgica);
			break;
		case "Bosnia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Bosnia);
			break;
		case "Brasil":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Brasil);
			break;
		case "Camerun":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Camerun);
			break;
		case "Chile":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Chile);
			break;
		case "Corea":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Corea);
			break;
		case "CostaDeMarfil":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.CostaDeMarfil);
			break;
		case "CostaRica":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.CostaRica);
			break;
		case "Croacia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Croacia);
			break;
		case "Ecuador":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Ecuador);
			break;
		case "Espana":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Espana);
			break;
		case "Usa":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Usa);
			break;
		case "Francia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Francia);
			break;
		case "Ghana":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Ghana);
			break;
		case "Grecia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Grecia);
			break;
		case "Holanda":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Holanda);
			break;
		case "Honduras":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Honduras);
			break;
		case "Inglaterra":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Inglaterra);
			break;
		case "Iran":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Iran);
			break;
		case "Italia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Italia);
			break;
		case "Japon":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Japon);
			break;
		case "Mexico":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Mexico);
			break;
		case "Nigeria":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Nigeria);
			break;
		case "Portugal":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Portugal);
			break;
		case "Rusia":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Rusia);
			break;
		case "Suiza":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Suiza);
			break;
		case "Uruguay":
			UpdateCharStatus.UnlockCharacter((int)Type_Character.Uruguay);
			break;

		}
	}


}
