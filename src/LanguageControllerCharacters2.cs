/*
 * Localizes a second character selector at Awake. It picks the Spanish section of
 * gameTextResources for a Spanish system language and English otherwise. It then fills
 * PanelCharactersSelector in index order from the msg000 and following children found after the
 * CHARACTERSELECTION2 element.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;

public class LanguageControllerCharacters2 : MonoBehaviour {

	public Text[] 	PanelCharactersSelector;

	private void Awake() {

		TextAsset textFile = Resources.Load<TextAsset>("gameTextResources");

		XmlTextReader reader = new XmlTextReader ( new StringReader ( textFile.text ) );

		if(Application.systemLanguage == SystemLanguage.Spanish)
			reader.ReadToFollowing("Spanish");
		else
			reader.ReadToFollowing("English");

		ReadPanelTexts(PanelCharactersSelector, reader, "CHARACTERSELECTION2");
	}


	public void ReadPanelTexts(Text[] textsToModify, XmlTextReader reader, string panelName){

		reader.ReadToFollowing(panelName);

		for(int i = 0; i < textsToModify.Length; i++){

			reader.ReadToFollowing("msg" + i.ToString().PadLeft(3, '0'));

			reader.Read();

			textsToModify[i].text = reader.ReadContentAsString();
		}
	}

}
