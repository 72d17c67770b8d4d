/*
 * Fills the Text components of the menu panels with localized strings read at Awake from the
 * gameTextResources XML resource. One forward-only XmlTextReader is placed on the Spanish section
 * when the system language is Spanish, or on the English section for any other language. It is
 * then passed to ReadPanelTexts once per panel. The reader never moves back, so the panel calls
 * must follow the order in which those elements appear in the XML, and each call resumes where the
 * last one stopped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;

public class LanguageController : MonoBehaviour {

	public Text[] 	PanelWelcomeTexts;
	public Text[]	PanelLog_Reg;
	public Text[] 	PanelRegister;
	public Text[] 	PanelLogin;
	public Text[] 	PanelMain;
	public Text[] 	PanelSelectGame;
	public Text[] 	PanelFreeKick;
	public Text[] 	PanelFreeKickHelp;
	public Text[] 	PanelVelocity;
	public Text[] 	PanelVelocityHelp;
	public Text[] 	PanelSkill;
	public Text[] 	PanelSkillHelp;
	public Text[] 	PanelPower;
	public Text[] 	PanelPowerHelp;
	public Text[] 	PanelGoalKeeper;
	public Text[] 	PanelGoalKeeperHelp;
	public Text[] 	PanelPrecision;
	public Text[] 	PanelPrecisionHelp;

	public Text[] 	PanelSelectGameRanking;
	public Text[] 	PanelClasificacion;
	public Text[] 	PanelClasificacion2;
	public Text[] 	PanelClasificacion3;
	public Text[] 	PanelClasificacion4;
	public Text[] 	PanelClasificacion5;
	public Text[] 	PanelClasificacion6;

	public Text[] 	PanelTitulos;
	public Text[] 	PanelARo3D;
	public Text[] 	PanelConfig;

	public Text[] 	PanelExchangeFriend;
	public Text[] 	PanelExchangeCode;


	public Text[] 	PanelOnline;
	public Text[] 	PanelPrivateGame;
	public Text[]	PanelTipoRival;
	public Text[]	PanelSeleccionPortero;

	public Text[]   PanelSoapMessages;
	public Text[]   PanelPack;

	private void Awake() {

		TextAsset textFile = Resources.Load<TextAsset>("gameTextResources");

		XmlTextReader reader = new XmlTextReader ( new StringReader ( textFile.text ) );

		if(Application.systemLanguage == SystemLanguage.Spanish)
			reader.ReadToFollowing("Spanish");
		else
			reader.ReadToFollowing("English");
		
		ReadPanelTexts(PanelWelcomeTexts, reader, "Welcome");
		ReadPanelTexts(PanelLog_Reg, reader, "Log_Reg");
		ReadPanelTexts(PanelRegister, reader, "Register");
		ReadPanelTexts(PanelLogin, reader, "LOGIN");
		ReadPanelTexts(PanelMain, reader, "MAIN");
		ReadPanelTexts(PanelSelectGame, reader, "SELECTGAME");
		ReadPanelTexts(PanelFreeKick, reader, "FREEKICK");
		ReadPanelTexts(PanelFreeKickHelp, reader, "FREEKICKHELP");
		ReadPanelTexts(PanelVelocity, reader, "VELOCITY");
		ReadPanelTexts(PanelVelocityHelp, reader, "VELOCITYHELP");
		ReadPanelTexts(PanelSkill, reader, "SKILL");
		ReadPanelTexts(PanelSkillHelp, reader, "SKILLHELP");
		ReadPanelTexts(PanelPower, reader, "POWER");
		ReadPanelTexts(PanelPowerHelp, reader, "POWERHELP");
		ReadPanelTexts(PanelGoalKeeper, reader, "GOALKEEPER");
		ReadPanelTexts(PanelGoalKeeperHelp, reader, "GOALKEEPERHELP");
		ReadPanelTexts(PanelPrecision, reader, "PRECISION");
		ReadPanelTexts(PanelPrecisionHelp, reader, "PRECISIONHELP");
		ReadPanelTexts(PanelSelectGameRanking, reader, "SELECTGAMERANKING");
		// The same CLASIFICACION tag is searched six times in a row. Because the reader only moves
		// forward, each call lands on the next CLASIFICACION element, so the section needs six of
		// them, one per ranking panel.
		ReadPanelTexts(PanelClasificacion, reader, "CLASIFICACION");
		ReadPanelTexts(PanelClasificacion2, reader, "CLASIFICACION");
		ReadPanelTexts(PanelClasificacion3, reader, "CLASIFICACION");
		ReadPanelTexts(PanelClasificacion4, reader, "CLASIFICACION");
		ReadPanelTexts(PanelClasificacion5, reader, "CLASIFICACION");
		ReadPanelTexts(PanelClasificacion6, reader, "CLASIFICACION");
		ReadPanelTexts(PanelTitulos, reader, "TITULOS");
		ReadPanelTexts(PanelARo3D, reader, "ARO3D");
		ReadPanelTexts(PanelConfig, reader, "CONFIG");
		ReadPanelTexts(PanelTipoRival, reader, "TIPORIVAL");
		ReadPanelTexts(PanelSeleccionPortero, reader, "GOALKEEPERSELECTION");
		ReadPanelTexts(PanelPack, reader, "PACK");
	}


	/// <summary>
	/// Sets textsToModify[i].text from the element msgNNN, where NNN is i padded to three digits: i
	/// = 7 gives msg007 and i = 12 gives msg012. The array length decides how many messages are
	/// read, so every slot needs an assigned Text.
	/// </summary>
	public void ReadPanelTexts(Text[] textsToModify, XmlTextReader reader, string panelName){
		
		reader.ReadToFollowing(panelName);

		for(int i = 0; i < textsToModify.Length; i++){

			// The search is not bounded by the panel element, so a panel with fewer msg elements
			// than Text slots carries on into the content that follows it.
			reader.ReadToFollowing("msg" + i.ToString().PadLeft(3, '0'));

			// Steps from the msg start tag onto its text content, which ReadContentAsString then
			// gathers.
			reader.Read();

			textsToModify[i].text = reader.ReadContentAsString();
		}
	}


}
