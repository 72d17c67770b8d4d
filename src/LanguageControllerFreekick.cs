/*
 * Localizes one panel whose XML element name comes from the per-instance GameTag, so each instance
 * can read a different element. Awake chooses the Spanish or English section of gameTextResources,
 * and ReadPanelTexts then fills PanelTexts from msg000 onward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;

public class LanguageControllerFreekick : MonoBehaviour {

	public string GameTag;
	public Text[] 	PanelTexts;

	private void Awake() {

		TextAsset textFile = Resources.Load<TextAsset>("gameTextResources");

		XmlTextReader reader = new XmlTextReader ( new StringReader ( textFile.text ) );

		if(Application.systemLanguage == SystemLanguage.Spanish)
			reader.ReadToFollowing("Spanish");
		else
			reader.ReadToFollowing("English");

		ReadPanelTexts(PanelTexts, reader, GameTag);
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
