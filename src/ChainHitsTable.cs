/*
 * Maps hit counts to combo messages and score multipliers, built from parallel inspector arrays
 * keyed by the count's string form. getMessage also fires that player's combo effect when a
 * message exists.
 */
using UnityEngine;
using System.Collections;

public class ChainHitsTable : MonoBehaviour {
	public TweenerFloat[] combo_ps;

	public int[] nhits;

	public string[] messages;

	public int[] multipliers;

	System.Collections.Hashtable tableMessages;
	System.Collections.Hashtable tableMultipliers;


	void Awake () {
		tableMessages = new System.Collections.Hashtable();
		tableMultipliers = new System.Collections.Hashtable();

		for (int i=0; i<nhits.Length; i++) {
			string nhit = nhits[i].ToString();

			tableMessages.Add(nhit, messages[i]);
			tableMultipliers.Add(nhit, multipliers[i]);
		}
	}

	public string getMessage (int hits,int player_index) {
		string key = hits.ToString();

		if(tableMessages.ContainsKey(key)) {
			combo_ps[player_index].ExecuteGeneric();
			return tableMessages[key].ToString();
		}
		return null;
	}

	public int getMultiplier (int hits) {
		string key = hits.ToString();

		// -1 marks a hit count that has no multiplier entry.
		return tableMultipliers.ContainsKey(key) ? (int)tableMultipliers[key] : -1;
	}


}
