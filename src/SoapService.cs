/*
 * Runs server requests through the static ConnectionServer and reports progress to a single
 * I_SoapEvent listener. Each request method records the pending action in actionSoap, starts the
 * call, and schedules Failed after timeToCancel seconds. RequestCompleted then cancels that
 * timeout, parses ConnectionServer.Result() through CheckResultInt or CheckResultString, and acts
 * on the recorded action. Login is a chain: the login reply leads to CheckGameTimes, then an
 * optional times upload, then RequestCharacters, and only then is success reported. NotifyMe must
 * run before any request, since nearly every path calls the listener.
 */
using UnityEngine;
using System;

public class SoapService : MonoBehaviour {

	/// <summary>
	/// Handed to ConnectionServer.init in Awake, so it must be assigned before this object awakes.
	/// </summary>
	public SoapObject mySoapObject;

	private I_SoapEvent listener;

	/// <summary>
	/// The action awaiting a reply, with idle meaning none. RequestCompleted ignores replies while
	/// idle, so a reply that arrives after a timeout has reset this is dropped.
	/// </summary>
	private type_SoapAction actionSoap;

	/// <summary>
	/// Written by CheckResultInt and CheckResultString and read afterwards by the cases in
	/// RequestCompleted, so a case must call one of them before using these.
	/// </summary>
	private int result_Number;
	private string result_Text;

	public float timeToCancel = 30.0f;

	void Awake(){
		ConnectionServer.init(mySoapObject);        
    }

	public void NotifyMe(I_SoapEvent myListener){
		listener = myListener;
	}

	/// <summary>
	/// Handles the reply for the current action. If ConnectionServer reports a failed connection,
	/// the listener gets NobodyAnswers and, two seconds later, a failure. Otherwise the action
	/// decides how the reply is parsed and what happens next. Every case sets actionSoap either to
	/// idle or to the next step of the login chain.
	/// </summary>
	public void RequestCompleted(){

		if(actionSoap != type_SoapAction.idle){
			// Stops the timeout set by the request method, so a reply that arrives in time does
			// not also trigger Failed.
			CancelInvoke("Failed");

			if(!ConnectionServer.FailedConnection()){
				switch (actionSoap) {
				case type_SoapAction.registerUser:
					if(CheckResultInt(true) == 400){
						listener.SoapMessage((int)SoapMessageType.RegisterCorrectCode);

						Invoke("SuccessfulConnection", 2.0f);
					}
					actionSoap = type_SoapAction.idle;
					break;

				case type_SoapAction.login_Email_Nickname:
					// A successful reply has the form id/nickname/flag: "15/nick/0" gives user id
					// 15, nickname nick and account_fb_bind 0, and any third field other than "0"
					// stores 1. The reply must have at least three parts.
					if(CheckResultString(true) != "0"){
						string [] stringSeparator = new string [] { "/" };
						string [] result = result_Text.Split(stringSeparator, StringSplitOptions.None);
						GameOptions.SetIdUser(int.Parse(result[0]));
						GameOptions.SetNickName(result[1]);

						if(result[2] != "0")
							PlayerPrefs.SetInt("account_fb_bind", 1);
						else
							PlayerPrefs.SetInt("account_fb_bind", 0);

						actionSoap = type_SoapAction.sendTimes;
						Invoke("CheckGameTimes", 0.3f);

					}else{

						// Also removes any two-second Failed that CheckResultString scheduled for
						// a ban or error reply, so the listener gets a single, immediate failure.
						CancelInvoke("Failed");
						listener.FailedConnection();
						actionSoap = type_SoapAction.idle;
					}
					break;

				case type_SoapAction.loginFB:
					if(CheckResultString(true) != "0"){
						GameOptions.SetIdUser(int.Parse(result_Text));

						actionSoap = type_SoapAction.sendTimes;
						Invoke("CheckGameTimes", 0.3f);

					}else{
						CancelInvoke("Failed");
						listener.FailedConnection();
						actionSoap = type_SoapAction.idle;
					}
					break;

				case type_SoapAction.sendTimes:
					// On 400 the uploaded times are reset to 0 in PlayerPrefs, so CheckGameTimes
					// will not send them again. On any other reply they are kept. Either way the
					// chain moves on to RequestCharacters.
					if(CheckResultInt(true) == 400){
						for(int i = 0; i < (int)Type_Game_Time.number_Of_Types; i++){
							Type_Game_Time item = (Type_Game_Time) i;
							PlayerPrefs.SetInt(item.ToString(), 0);
						}
					}

					CancelInvoke("Failed");
					actionSoap = type_SoapAction.request_Character;
					Invoke("RequestCharacters", 0.2f);
					break;

				case type_SoapAction.request_Character:
					// The reply lists one integer per character, separated by "/", and each is
					// stored in EncryptedPlayerPrefs under its position: "1/0/1" writes key "0" =
					// 1, key "1" = 0 and key "2" = 1. int.Parse throws if a piece is not an
					// integer.
					if(CheckResultString(true) != "0"){
						string [] stringSeparator = new string [] { "/" };
						string [] result = result_Text.Split(stringSeparator, StringSplitOptions.None);

						for(int i = 0; i < result.Length; i++){
							EncryptedPlayerPrefs.SetInt(i.ToString(), int.Parse(result[i]));				
						}
                    }

					actionSoap = type_SoapAction.idle;
					SuccessfulConnection();
					break;

				case type_SoapAction.code_Redeem:
					// A reply from 0 to num_Items - 1 is the index of the redeemed character. It
					// is unlocked locally and then the full character list is fetched again.
					if(CheckResultInt(true) >= 0 && result_Number < (int)Type_Character.num_Items){
						listener.SoapMessage((int)SoapMessageType.CodeRedeemCorrect);
						UpdateCharStatus.UnlockCharacter(result_Number);
						Invoke("RequestCharacters", 0.2f);
					}
					actionSoap = type_SoapAction.idle;

					break;

				case type_SoapAction.change_Code_Get:
					if(CheckResultString(true) != "0"){
						GameOptions.SetChangeCode(result_Text);
						SuccessfulConnection();
					}
					actionSoap = type_SoapAction.idle;

					break;

					
				case type_SoapAction.change_Code_Insert:
					// A reply in character range is stored as Character2, which the
					// check_Change_Char case later unlocks.
					if(CheckResultInt(true) < (int)Type_Character.num_Items && result_Number >= 0){
						GameOptions.SetCharacter2(result_Number);
						SuccessfulConnection();
					}
					
					actionSoap = type_SoapAction.idle;
					break;

				case type_SoapAction.change_Code_Confirmate_Exchange:
					// 400 opens a pending exchange: a deadline ten minutes after the current UTC
					// time, a call count of 10 kept both in GameOptions and under num_calls, and
					// the change code saved under change_code_char.
					if(CheckResultInt(true) == 400){
						listener.SoapMessage((int)SoapMessageType.ChangeCodeCorrect);
						GameOptions.SetTimeChangeChar(DateTime.UtcNow.AddMinutes(10));
						GameOptions.SetNumberOfCalls(10);
						PlayerPrefs.SetInt("num_calls", 10);
						GameOptions.SetPendingConfirmChangeChar(true);
						PlayerPrefs.SetString("change_code_char", GameOptions.GetChangeCode());

						Invoke("SuccessfulConnection", 2.0f);

					}
					// A reply that is a character index unlocks that character and locks
					// Character1 at once.
					if(result_Number >= 0 && result_Number < (int)Type_Character.num_Items){
						listener.SoapMessage((int)SoapMessageType.ChangeCodeConfirm);
						UpdateCharStatus.UnlockCharacter(result_Number);
						UpdateCharStatus.LockCharacter(GameOptions.GetCharacter1());
						SuccessfulConnection();
					}
					
					actionSoap = type_SoapAction.idle;
					break;

					

				case type_SoapAction.competitive_Room_Create:
					if(CheckResultString(false) != "0"){

						GameOptions.SetDate(result_Text);
						SuccessfulConnection();
					}

					actionSoap = type_SoapAction.idle;

					break;

				case type_SoapAction.competitive_Room_Client_Send_Result:	
				case type_SoapAction.competitive_Room_Confirm:
				case type_SoapAction.competitive_Room_Host_Send_Result:
					if(CheckResultInt(false) == 400){
						SuccessfulConnection();
					}
					
					actionSoap = type_SoapAction.idle;
					
					break;

				case type_SoapAction.ranking:
					
					// CheckResultString returns "$" for any one-character ranking reply, so a bare
					// "0" still counts as success here. "0" comes back only for ban or error
					// replies, which end in an immediate Failed after the pending two-second one
					// is cancelled.
					if(CheckResultString(false) != "0"){

						SuccessfulConnection();

					}else{
						CancelInvoke("Failed");
						Failed();
					}
					
					actionSoap = type_SoapAction.idle;
					break;

				case type_SoapAction.registerBindFBToAccount:
					
					if(CheckResultString(true) != "0"){
						SuccessfulConnection();
					}
					
					actionSoap = type_SoapAction.idle;
					
					break;

				case type_SoapAction.check_Change_Char:
					
					// Reply 0 means the change code no longer exists, so the pending state and
					// stored code are cleared. Reply 1 means still pending and changes nothing.
					// Reply 2 means the exchange went through: Character2 is unlocked and
					// Character1 locked. Any other value only returns to idle.
					if(CheckResultInt(true) == 0){
						listener.SoapMessage((int)SoapMessageType.ChangeCodeNotExist);
						GameOptions.SetPendingConfirmChangeChar(false);
						PlayerPrefs.SetString("change_code_char", String.Empty);
						GameOptions.SetPendingConfirmChangeChar(false);
						PlayerPrefs.SetInt("num_calls", 0);

						Invoke("SuccessfulConnection", 2.0f);
					}else if(result_Number == 1){
						SuccessfulConnection();
					}else if(result_Number == 2){
						listener.SoapMessage((int)SoapMessageType.ChangeCodeConfirmed);
						PlayerPrefs.SetString("change_code_char", String.Empty);
						UpdateCharStatus.UnlockCharacter(GameOptions.GetCharacter2());
						UpdateCharStatus.LockCharacter(GameOptions.GetCharacter1());
						GameOptions.SetPendingConfirmChangeChar(false);
						PlayerPrefs.SetInt("num_calls", 0);

						Invoke("SuccessfulConnection", 2.0f);

					}
					
					actionSoap = type_SoapAction.idle;
					
					break;
					
				}
			}else{
				
				listener.SoapMessage((int)SoapMessageType.NobodyAnswers);
				
				actionSoap = type_SoapAction.idle;
				
				Invoke("FailedConnection",2.0f);
			}
		}
	}

	/// <summary>
	/// Target of the timeout scheduled by each request method except CodeCheckChange, and of the
	/// two-second delay after ban and error replies. Resetting to idle makes RequestCompleted
	/// ignore a late reply.
	/// </summary>
	void Failed(){
		actionSoap = type_SoapAction.idle;
		listener.FailedConnection();
	}

	void FailedConnection(){
		actionSoap = type_SoapAction.idle;
		listener.FailedConnection();
	}

	void SuccessfulConnection(){
		listener.SuccessfulConnection();
	}

	public void LoginUser(string user, string pass){

		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.login_Email_Nickname;


		// An identifier containing "@" is sent as an email login, and anything else as a nickname
		// login.
		if(user.Contains("@"))
			ConnectionServer.LoginEmail(user, pass);
		else
			ConnectionServer.LoginNick(user, pass);
	
		Invoke("Failed", timeToCancel);
	}

	public void LoginFacebook(string token, string id_fb){

		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.loginFB;

		ConnectionServer.LoginFacebook(token, id_fb);

		Invoke("Failed", timeToCancel);
	}

	public void RegisterUser(string nickname, string email, string pass){
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.registerUser;

		ConnectionServer.RegisterUser(nickname, email, pass);

		Invoke("Failed", timeToCancel);
	}
	public void BindFBAccount(string token_FB, string id_FB){
		
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.registerBindFBToAccount;
		ConnectionServer.RegisterBindFacebookToAccount(GameOptions.GetIdUser(), token_FB, id_FB);
		
		Invoke("Failed", timeToCancel);
	}

	public void RedeemCode(string code){
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.code_Redeem;

		ConnectionServer.CodeRedeem(GameOptions.GetIdUser(), code);

		Invoke("Failed", timeToCancel);
	}

	public void ChangeCodeGet(int character){			
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.change_Code_Get;
		
		ConnectionServer.ChangeCodeGet(GameOptions.GetIdUser(),character);
		
		Invoke("Failed", timeToCancel);
	}
	
	public void ChangeCodeInsert(string private_Code){
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.change_Code_Insert;
		
		ConnectionServer.ChangeCodeInsert(GameOptions.GetIdUser(), private_Code);
		
		Invoke("Failed", timeToCancel);
	}
	
	public void ChangeCodeConfirmExchange(string private_Code){
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.change_Code_Confirmate_Exchange;
		
		ConnectionServer.ChangeCodeConfirmateExchange(GameOptions.GetIdUser(), private_Code);
		
		Invoke("Failed", timeToCancel);
	}

	public void CreateCompetitiveRoom(int id_Host, int id_Client, int game_Type){
		actionSoap = type_SoapAction.competitive_Room_Create;
		
		ConnectionServer.CompetitiveRoomCreate(id_Host, id_Client, game_Type);
		
		Invoke("Failed", timeToCancel);
	}

	public void ConfirmCompetitiveRoom(int id_Host, int id_Client, int game_Type, string date){
		actionSoap = type_SoapAction.competitive_Room_Confirm;
		
		ConnectionServer.CompetitiveRoomConfirm(id_Host, id_Client, game_Type, date);
		
		Invoke("Failed", timeToCancel);
	}

	public void SendResultHost(int id_Host, int id_Client, int game_Type, string date, int host_Score, int client_Score){
		listener.SoapMessage((int)SoapMessageType.Connecting);

		actionSoap = type_SoapAction.competitive_Room_Host_Send_Result;
		
		ConnectionServer.CompetitiveRoomHostSendResult(id_Host, id_Client, game_Type, date, host_Score, client_Score);
		
		Invoke("Failed", timeToCancel);
	}

	public void SendResultClient(int id_Host, int id_Client, int game_Type, string date, int host_Score, int client_Score){
		listener.SoapMessage((int)SoapMessageType.Connecting);

		actionSoap = type_SoapAction.competitive_Room_Client_Send_Result;
		
		ConnectionServer.CompetitiveRoomClientSendResult(id_Host, id_Client, game_Type, date, host_Score, client_Score);
		
		Invoke("Failed", timeToCancel);
	}

	public void RequestRanking(int id_User, int game, int type_Ranking){
		listener.SoapMessage((int)SoapMessageType.Connecting);

		actionSoap = type_SoapAction.ranking;
		
		ConnectionServer.RequestRanking(id_User, game, type_Ranking);
		
		Invoke("Failed", timeToCancel);
	}

	public void RequestCharacters(){
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.request_Character;

		ConnectionServer.RequestCharacters(GameOptions.GetIdUser());

		Invoke("Failed", timeToCancel);
	}

	/// <summary>
	/// No Failed timeout is scheduled here, so this action ends only when RequestCompleted runs.
	/// </summary>
	public void CodeCheckChange(){
		listener.SoapMessage((int)SoapMessageType.Connecting);
		actionSoap = type_SoapAction.check_Change_Char;
		
		ConnectionServer.CodeCheckChange(GameOptions.GetIdUser(), GameOptions.GetChangeCodeFriend());
	}

	/// <summary>
	/// Collects the stored play times, one PlayerPrefs int per Type_Game_Time value, keyed by its
	/// enum name. If any is above 0, all of them go up in one call, and the sendTimes case handles
	/// the reply. If none is, the upload is skipped and the chain goes straight to
	/// RequestCharacters.
	/// </summary>
	public void CheckGameTimes(){
		bool total = false;
		// The upload sends exactly sixty values, so Type_Game_Time.number_Of_Types must be at least 60
		// or the indexes below go out of range.
		int [] tempList = new int[(int)Type_Game_Time.number_Of_Types];
		for(int i = 0; i < (int)Type_Game_Time.number_Of_Types; i++){
			Type_Game_Time item = (Type_Game_Time) i;

			tempList[i] = PlayerPrefs.GetInt(item.ToString(), 0);

			if(tempList[i] > 0){
				total = true;
				Debug.LogWarning("Nuevo tiempo: " + tempList[i]);
			}
		}

		if(total){
			Debug.LogError("Act times");
			actionSoap = type_SoapAction.sendTimes;

			ConnectionServer.SendTimes(GameOptions.GetIdUser(), 
			                           tempList[0] ,
			                           tempList[1] ,
			                           tempList[2] ,
			                           tempList[3] ,
			                           tempList[4] ,
			                           tempList[5] ,
			                           tempList[6] ,
			                           tempList[7] ,
			                           tempList[8] ,
			                           tempList[9] ,
			                           tempList[10],
			                           tempList[11],
			                           tempList[12],
			                           tempList[13],
			                           tempList[14],
			                           tempList[15],
			                           tempList[16],
			                           tempList[17],
			                           tempList[18],
			                           tempList[19],
			                           tempList[20],
			                           tempList[21],
			                           tempList[22],
			                           tempList[23],
			                           tempList[24],
			                           tempList[25],
			                           tempList[26],
			                           tempList[27],
			                           tempList[28],
			                           tempList[29],
			                           tempList[30],
			                           tempList[31],
			                           tempList[32],
			                           tempList[33],
			                           tempList[34],
			                           tempList[35],
			                           tempList[36],
			                           tempList[37],
			                           tempList[38],
			                           tempList[39],
			                           tempList[40],
			                           tempList[41],
			                           tempList[42],
			                           tempList[43],
			                           tempList[44],
			                           tempList[45],
			                           tempList[46],
			                           tempList[47],
			                           tempList[48],
			                           tempList[49],
			                           tempList[50],
			                           tempList[51],
			                           tempList[52],
			                           tempList[53],
			                           tempList[54],
			                           tempList[55],
			                           tempList[56],
			                           tempList[57],
			                           tempList[58],
			                           tempList[59]);

			Invoke("Failed", timeToCancel);
		}
		else{
			actionSoap = type_SoapAction.request_Character;
			RequestCharacters();
		}

	}

	/// <summary>
	/// Parses the reply as an int and sorts it. A negative value is a ban of that many seconds. A
	/// value from 401 to 400 + LastResult - 1 is an error whose message is the value minus 400, so
	/// 403 shows message 3. Anything else, including text that is not a number, is returned as raw
	/// text. Ban and error replies return "0" and schedule Failed in two seconds.
	/// </summary>
	private string CheckResultString(bool show_Error){

		result_Text = "0";
		result_Number = 0;

		int.TryParse(ConnectionServer.Result(),out result_Number);

		if(result_Number < 0){

			// Example: -3725 prints 01h:02m:05s:000ms. t.Hours is the hour within a day, so 90000
			// seconds prints 01h:00m:00s:000ms.
			TimeSpan t = TimeSpan.FromSeconds( Mathf.Abs(result_Number) );
			
			string timeBan = string.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", 
			                               t.Hours, 
			                               t.Minutes, 
			                               t.Seconds, 
			                               t.Milliseconds);
			if(show_Error)
				listener.SoapMessage("No puedes jugar en " + timeBan, true);
			
			Invoke("Failed", 2.0f);
			
		}else if(result_Number > 400 && result_Number < 400+(int)SoapMessageType.LastResult){
			if(show_Error){
				int message_resultado = result_Number - 400;
				listener.SoapMessage(message_resultado);
			}

			
			Invoke("Failed", 2.0f);
		}else{
			result_Text = ConnectionServer.Result();
		}

		// For ranking, any one-character reply returns "$" in place of its text, so the caller
		// does not read it as the "0" failure marker.
		if(actionSoap == type_SoapAction.ranking){
			if(ConnectionServer.Result().Length == 1)
				return "$";
		}
			
		return result_Text;
	}

	/// <summary>
	/// Classifies the reply exactly as CheckResultString does but returns the number. Text that
	/// does not parse gives 0, and callers treat 400 as success.
	/// </summary>
	private int CheckResultInt(bool show_Error){

		result_Number = 0;

		int.TryParse(ConnectionServer.Result(),out result_Number);

		if(result_Number < 0){
			
			TimeSpan t = TimeSpan.FromSeconds( Mathf.Abs(result_Number) );
			
			string timeBan = string.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", 
			                               t.Hours, 
			                               t.Minutes, 
			                               t.Seconds, 
			                               t.Milliseconds);
			if(show_Error)
				listener.SoapMessage("No puedes jugar en " + timeBan, true);

			Invoke("Failed", 2.0f);


		}else if(result_Number > 400 && result_Number < 400+(int)SoapMessageType.LastResult){
			if(show_Error){
				int message_resultado = result_Number - 400;
				listener.SoapMessage(message_resultado);
			}
			
			Invoke("Failed", 2.0f);
		}

		return result_Number;
	}

	public SoapData CreateSoapData(int id_Other_User, string date, string player_Name){
		SoapData newData = new SoapData();
		
		newData.id_OtherUser = id_Other_User;
		newData.date = date;
		newData.player_Name = player_Name;
		
		return newData;
	}

	/// <summary>
	/// The raw text of the last reply that CheckResultString accepted, or "0" after a ban or error
	/// reply. For ranking this is the reply text itself, not the "$" marker.
	/// </summary>
	public string GetLastString(){
		return result_Text;
	}
	
}
