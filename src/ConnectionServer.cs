/*
 * Sends named operations to a SOAP web service through one shared SoapObject. It also turns a
 * small opponent record into XML and back. init must run first: it stores the SoapObject and
 * copies the URL, details string and namespace into it. Each request method checks that no call is
 * in flight, sets soap.Service to the operation name, builds a one-level tree of key/value pairs
 * under an empty root, and starts an asynchronous request with time_Out. Callers then poll
 * IsCallingServer, FailedConnection and Result, which all ask that same SoapObject, to learn when
 * and how the call ended.
 */
using System.Collections;
using UnityEngine;
//C SHARP, not Java!
using System;
using System.Text;
using UnityEngine.Networking;
//C SHARP, not Java!

using System.Xml;
using System.Xml.Serialization;
using System.IO;

public static class ConnectionServer
{
    /// <summary>
    /// Read once, when the static class is first used, from net_data.WS_url. It reaches the
    /// SoapObject only through init, so changing it later has no effect until init runs again.
    /// </summary>
    public static string soap_Url = net_data.WS_url;
    /// <summary>
    /// Copied as it stands into soap.Details by init; nothing else here reads it.
    /// </summary>
    public static string soap_Details = "*/*/*/*";
    /// <summary>
    /// Copied into soap.ServiceNS by init, so every operation below is sent under this namespace.
    /// </summary>
    public static string service_NS = "http://tempuri.org/";
	/// <summary>
	/// The single SoapObject shared by every request and poll method, and null until init assigns
	/// it. None of the other methods check it for null, so calling any of them first throws a
	/// NullReferenceException.
	/// </summary>
	static SoapObject soap = null;
	/// <summary>
	/// Reset to empty by init when a SoapObject is present; no other method in this class reads or
	/// writes it.
	/// </summary>
	public static string msg = string.Empty;

	/// <summary>
	/// Passed unchanged as the second argument of every RequestAsync call. Changing it affects
	/// requests started afterwards, not one already in flight.
	/// </summary>
	public static int time_Out = 10;

	#region INITIALIZATION

	/// <summary>
	/// Must be called before any other method, and again if soap_Url or the other settings change.
	/// Service is left empty here because each request method fills it in just before sending.
	/// </summary>
	public static void init(SoapObject soap_P)
	{
		soap = soap_P;
		// With a null argument the method only logs, and soap is also set to null, which replaces
		// any SoapObject stored by an earlier init.
		if(soap != null)
		{
			Debug.Log("Found Soap Script in Soap Object!");
			soap.SoapUrl=soap_Url;
			soap.Details=soap_Details;
			soap.Service=string.Empty;
			soap.ServiceNS=service_NS;
			msg=string.Empty;
		}else{
			Debug.Log("Failed to locate Soap Script!");
		}
	}

	#endregion



	#region FUNCTIONS

	/// <summary>
	/// Sends the user id under "ID_user" and the code under "private_code". Key spelling and case
	/// differ between operations, for example "ID_user" here but "id_user" in RequestCharacters, so
	/// copy keys per operation rather than making them uniform.
	/// </summary>
	public static void ChangeCodeConfirmateExchange(int ID_User, string private_Code)
	{
		// Only one call can be in flight at a time. If one is running, this request is neither
		// queued nor reported; it is simply skipped, so callers must wait until IsCallingServer
		// returns false.
		if( soap.IsCallingServer() == false )
		{
			// Service has to be set before RequestAsync, since it is the only thing here that
			// tells the SoapObject which operation to call.
			soap.Service = "ChangeCodeConfirmateExchange";
			// The root entry has an empty key and a null value; the named values are its children,
			// added in the order they should appear.
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
			tree.Children.Add(new DictionaryEntry("private_code", private_Code));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Sends the user id under "ID_user" and the character id under the lower-case key
	/// "id_character".
	/// </summary>
	public static void ChangeCodeGet(int ID_User, int ID_Character)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "ChangeCodeGet";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
			tree.Children.Add(new DictionaryEntry("id_character", ID_Character));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Builds the same two keys as ChangeCodeConfirmateExchange; only the operation name differs.
	/// </summary>
	public static void ChangeCodeInsert(int ID_User, string private_Code)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "ChangeCodeInsert";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
			tree.Children.Add(new DictionaryEntry("private_code", private_Code));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// The redeem code goes under the plain key "code", which CodeCheckChange also uses.
	/// </summary>
	public static void CodeRedeem(int ID_User, string code)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "CodeRedeem";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
			tree.Children.Add(new DictionaryEntry("code", code));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Sends six values: both user ids, the game type, the date string exactly as passed in (no
	/// formatting is applied here), and both scores.
	/// </summary>
	public static void CompetitiveRoomClientSendResult(int ID_User_Host, int ID_User_Client, int game_type, string date,int host_Score, int client_Score)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "CompetitiveRoomClientSendResult";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user_host", ID_User_Host));
			tree.Children.Add(new DictionaryEntry("ID_user_client", ID_User_Client));
			tree.Children.Add(new DictionaryEntry("game_type", game_type));
			tree.Children.Add(new DictionaryEntry("date", date));
			tree.Children.Add(new DictionaryEntry("host_score", host_Score));
			tree.Children.Add(new DictionaryEntry("client_score", client_Score));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Uses the keys "ID_user" and "ID_Otheruser", unlike the "ID_user_host"/"ID_user_client" pair
	/// in the result methods.
	/// </summary>
	public static void CompetitiveRoomConfirm(int ID_User, int ID_Otheruser, int game_type, string date)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "CompetitiveRoomConfirm";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
			tree.Children.Add(new DictionaryEntry("ID_Otheruser", ID_Otheruser));
			tree.Children.Add(new DictionaryEntry("game_type", game_type));
			tree.Children.Add(new DictionaryEntry("date", date));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// The host id goes under "ID_user" and the client id under "ID_Otheruser", the same keys
	/// CompetitiveRoomConfirm uses for the caller and the other user. No date is sent.
	/// </summary>
	public static void CompetitiveRoomCreate(int ID_User_Host, int ID_User_Client, int game_Type)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "CompetitiveRoomCreate";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User_Host));
			tree.Children.Add(new DictionaryEntry("ID_Otheruser", ID_User_Client));
			tree.Children.Add(new DictionaryEntry("game_type", game_Type));
			soap.RequestAsync(tree, time_Out);
		}
	}
		
	/// <summary>
	/// Identical in keys and order to CompetitiveRoomClientSendResult; only the Service name tells
	/// the server which side reported.
	/// </summary>
	public static void CompetitiveRoomHostSendResult(int ID_User_Host, int ID_User_Client, int game_type, string date,int host_Score, int client_Score)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "CompetitiveRoomHostSendResult";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user_host", ID_User_Host));
			tree.Children.Add(new DictionaryEntry("ID_user_client", ID_User_Client));
			tree.Children.Add(new DictionaryEntry("game_type", game_type));
			tree.Children.Add(new DictionaryEntry("date", date));
			tree.Children.Add(new DictionaryEntry("host_score", host_Score));
			tree.Children.Add(new DictionaryEntry("client_score", client_Score));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Sends the email and password as plain string values in the tree.
	/// </summary>
	public static void LoginEmail(string email, string password)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "LoginEmail";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("email", email));
			tree.Children.Add(new DictionaryEntry("password", password));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// The only method whose root entry value is string.Empty instead of null; the children are
	/// "token" and "facebook_id".
	/// </summary>
	public static void LoginFacebook(string token, string facebook_Id)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "LoginFacebook";
			// Root value differs from the other methods; keep it this way unless the SoapObject is
			// known to treat both the same.
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, string.Empty) );
			tree.Children.Add(new DictionaryEntry("token", token));
			tree.Children.Add(new DictionaryEntry("facebook_id", facebook_Id));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Same shape as LoginEmail, but the first value goes under "nickname".
	/// </summary>
	public static void LoginNick(string nickname, string password)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "LoginNick";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("nickname", nickname));
			tree.Children.Add(new DictionaryEntry("password", password));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Links a Facebook identity to an existing user by sending the user id together with the same
	/// "token" and "facebook_id" keys as LoginFacebook.
	/// </summary>
	public static void RegisterBindFacebookToAccount(int ID_User, string token, string facebook_Id)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "RegisterBindFacebookToAccount";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
			tree.Children.Add(new DictionaryEntry("token", token));
			tree.Children.Add(new DictionaryEntry("facebook_id", facebook_Id));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// The keys "nickname", "email" and "password" match those of LoginNick and LoginEmail.
	/// </summary>
	public static void RegisterUser(string nick_Name, string email, string password)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "RegisterUser";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("nickname", nick_Name));
			tree.Children.Add(new DictionaryEntry("email", email));
			tree.Children.Add(new DictionaryEntry("password", password));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Uses the lower-case key "id_user", unlike most other operations.
	/// </summary>
	public static void RequestCharacters(int ID_User)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "RequestCharacters";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("id_user", ID_User));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// The game parameter is sent under "GameNumber" and type_Ranking under "TypeRanking"; the user
	/// id uses lower-case "id_user".
	/// </summary>
	public static void RequestRanking(int ID_User, int game, int type_Ranking)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "RequestRanking";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("id_user", ID_User));
			tree.Children.Add(new DictionaryEntry("GameNumber", game));
			tree.Children.Add(new DictionaryEntry("TypeRanking", type_Ranking));
			soap.RequestAsync(tree, time_Out);
		}
	}

    /// <summary>
    /// Takes the user id plus 60 counters: 6 games × 2 modes (3D, AR) × 5 opponent kinds (cpu,
    /// friend, net league, net friendly, net private). Each key follows the pattern
    /// game{n}vs{kind}{mode}. For example, game3_Vs_Net_League_AR is sent as "game3vsnetleagueAR".
    /// </summary>
    public static void SendTimes(int ID_User,
    int game1_Vs_Cpu_3D, int game1_Vs_friend_3D, int game1_Vs_Net_League_3D, int game1_Vs_Net_Friendly_3D, int game1_Vs_Net_Private_3D,
    int game1_Vs_Cpu_AR, int game1_Vs_friend_AR, int game1_Vs_Net_League_AR, int game1_Vs_Net_Friendly_AR, int game1_Vs_Net_Private_AR,
    int game2_Vs_Cpu_3D, int game2_Vs_friend_3D, int game2_Vs_Net_League_3D, int game2_Vs_Net_Friendly_3D, int game2_Vs_Net_Private_3D,
    int game2_Vs_Cpu_AR, int game2_Vs_friend_AR, int game2_Vs_Net_League_AR, int game2_Vs_Net_Friendly_AR, int game2_Vs_Net_Private_AR,
    int game3_Vs_Cpu_3D, int game3_Vs_friend_3D, int game3_Vs_Net_League_3D, int game3_Vs_Net_Friendly_3D, int game3_Vs_Net_Private_3D,
    int game3_Vs_Cpu_AR, int game3_Vs_friend_AR, int game3_Vs_Net_League_AR, int game3_Vs_Net_Friendly_AR, int game3_Vs_Net_Private_AR,
    int game4_Vs_Cpu_3D, int game4_Vs_friend_3D, int game4_Vs_Net_League_3D, int game4_Vs_Net_Friendly_3D, int game4_Vs_Net_Private_3D,
    int game4_Vs_Cpu_AR, int game4_Vs_friend_AR, int game4_Vs_Net_League_AR, int game4_Vs_Net_Friendly_AR, int game4_Vs_Net_Private_AR,
    int game5_Vs_Cpu_3D, int game5_Vs_friend_3D, int game5_Vs_Net_League_3D, int game5_Vs_Net_Friendly_3D, int game5_Vs_Net_Private_3D,
    int game5_Vs_Cpu_AR, int game5_Vs_friend_AR, int game5_Vs_Net_League_AR, int game5_Vs_Net_Friendly_AR, int game5_Vs_Net_Private_AR,
    int game6_Vs_Cpu_3D, int game6_Vs_friend_3D, int game6_Vs_Net_League_3D, int game6_Vs_Net_Friendly_3D, int game6_Vs_Net_Private_3D,
    int game6_Vs_Cpu_AR, int game6_Vs_friend_AR, int game6_Vs_Net_League_AR, int game6_Vs_Net_Friendly_AR, int game6_Vs_Net_Private_AR)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "SendTimes";
			// Children are added in parameter order: game by game, then all 3D kinds before the AR
			// kinds. Adding a counter means adding both a parameter and a matching key here.
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
			tree.Children.Add(new DictionaryEntry("game1vscpu3D", game1_Vs_Cpu_3D));
			tree.Children.Add(new DictionaryEntry("game1vsfriend3D", game1_Vs_friend_3D));
			tree.Children.Add(new DictionaryEntry("game1vsnetleague3D", game1_Vs_Net_League_3D));
			tree.Children.Add(new DictionaryEntry("game1vsnetfriendly3D", game1_Vs_Net_Friendly_3D));
			tree.Children.Add(new DictionaryEntry("game1vsnetprivate3D", game1_Vs_Net_Private_3D));
			tree.Children.Add(new DictionaryEntry("game1vscpuAR", game1_Vs_Cpu_AR));
			tree.Children.Add(new DictionaryEntry("game1vsfriendAR", game1_Vs_friend_AR));
			tree.Children.Add(new DictionaryEntry("game1vsnetleagueAR", game1_Vs_Net_League_AR));
			tree.Children.Add(new DictionaryEntry("game1vsnetfriendlyAR", game1_Vs_Net_Friendly_AR));
			tree.Children.Add(new DictionaryEntry("game1vsnetprivateAR", game1_Vs_Net_Private_AR));
			tree.Children.Add(new DictionaryEntry("game2vscpu3D", game2_Vs_Cpu_3D));
			tree.Children.Add(new DictionaryEntry("game2vsfriend3D", game2_Vs_friend_3D));
			tree.Children.Add(new DictionaryEntry("game2vsnetleague3D", game2_Vs_Net_League_3D));
			tree.Children.Add(new DictionaryEntry("game2vsnetfriendly3D", game2_Vs_Net_Friendly_3D));
			tree.Children.Add(new DictionaryEntry("game2vsnetprivate3D", game2_Vs_Net_Private_3D));
			tree.Children.Add(new DictionaryEntry("game2vscpuAR", game2_Vs_Cpu_AR));
			tree.Children.Add(new DictionaryEntry("game2vsfriendAR", game2_Vs_friend_AR));
			tree.Children.Add(new DictionaryEntry("game2vsnetleagueAR", game2_Vs_Net_League_AR));
			tree.Children.Add(new DictionaryEntry("game2vsnetfriendlyAR", game2_Vs_Net_Friendly_AR));
			tree.Children.Add(new DictionaryEntry("game2vsnetprivateAR", game2_Vs_Net_Private_AR));
			tree.Children.Add(new DictionaryEntry("game3vscpu3D", game3_Vs_Cpu_3D));
			tree.Children.Add(new DictionaryEntry("game3vsfriend3D", game3_Vs_friend_3D));
			tree.Children.Add(new DictionaryEntry("game3vsnetleague3D", game3_Vs_Net_League_3D));
			tree.Children.Add(new DictionaryEntry("game3vsnetfriendly3D", game3_Vs_Net_Friendly_3D));
			tree.Children.Add(new DictionaryEntry("game3vsnetprivate3D", game3_Vs_Net_Private_3D));
			tree.Children.Add(new DictionaryEntry("game3vscpuAR", game3_Vs_Cpu_AR));
			tree.Children.Add(new DictionaryEntry("game3vsfriendAR", game3_Vs_friend_AR));
			tree.Children.Add(new DictionaryEntry("game3vsnetleagueAR", game3_Vs_Net_League_AR));
			tree.Children.Add(new DictionaryEntry("game3vsnetfriendlyAR", game3_Vs_Net_Friendly_AR));
			tree.Children.Add(new DictionaryEntry("game3vsnetprivateAR", game3_Vs_Net_Private_AR));
			tree.Children.Add(new DictionaryEntry("game4vscpu3D", game4_Vs_Cpu_3D));
			tree.Children.Add(new DictionaryEntry("game4vsfriend3D", game4_Vs_friend_3D));
			tree.Children.Add(new DictionaryEntry("game4vsnetleague3D", game4_Vs_Net_League_3D));
			tree.Children.Add(new DictionaryEntry("game4vsnetfriendly3D", game4_Vs_Net_Friendly_3D));
			tree.Children.Add(new DictionaryEntry("game4vsnetprivate3D", game4_Vs_Net_Private_3D));
			tree.Children.Add(new DictionaryEntry("game4vscpuAR", game4_Vs_Cpu_AR));
			tree.Children.Add(new DictionaryEntry("game4vsfriendAR", game4_Vs_friend_AR));
			tree.Children.Add(new DictionaryEntry("game4vsnetleagueAR", game4_Vs_Net_League_AR));
			tree.Children.Add(new DictionaryEntry("game4vsnetfriendlyAR", game4_Vs_Net_Friendly_AR));
			tree.Children.Add(new DictionaryEntry("game4vsnetprivateAR", game4_Vs_Net_Private_AR));
			tree.Children.Add(new DictionaryEntry("game5vscpu3D", game5_Vs_Cpu_3D));
			tree.Children.Add(new DictionaryEntry("game5vsfriend3D", game5_Vs_friend_3D));
			tree.Children.Add(new DictionaryEntry("game5vsnetleague3D", game5_Vs_Net_League_3D));
			tree.Children.Add(new DictionaryEntry("game5vsnetfriendly3D", game5_Vs_Net_Friendly_3D));
			tree.Children.Add(new DictionaryEntry("game5vsnetprivate3D", game5_Vs_Net_Private_3D));
			tree.Children.Add(new DictionaryEntry("game5vscpuAR", game5_Vs_Cpu_AR));
			tree.Children.Add(new DictionaryEntry("game5vsfriendAR", game5_Vs_friend_AR));
			tree.Children.Add(new DictionaryEntry("game5vsnetleagueAR", game5_Vs_Net_League_AR));
			tree.Children.Add(new DictionaryEntry("game5vsnetfriendlyAR", game5_Vs_Net_Friendly_AR));
			tree.Children.Add(new DictionaryEntry("game5vsnetprivateAR", game5_Vs_Net_Private_AR));
			tree.Children.Add(new DictionaryEntry("game6vscpu3D", game6_Vs_Cpu_3D));
			tree.Children.Add(new DictionaryEntry("game6vsfriend3D", game6_Vs_friend_3D));
			tree.Children.Add(new DictionaryEntry("game6vsnetleague3D", game6_Vs_Net_League_3D));
			tree.Children.Add(new DictionaryEntry("game6vsnetfriendly3D", game6_Vs_Net_Friendly_3D));
			tree.Children.Add(new DictionaryEntry("game6vsnetprivate3D", game6_Vs_Net_Private_3D));
			tree.Children.Add(new DictionaryEntry("game6vscpuAR", game6_Vs_Cpu_AR));
			tree.Children.Add(new DictionaryEntry("game6vsfriendAR", game6_Vs_friend_AR));
			tree.Children.Add(new DictionaryEntry("game6vsnetleagueAR", game6_Vs_Net_League_AR));
			tree.Children.Add(new DictionaryEntry("game6vsnetfriendlyAR", game6_Vs_Net_Friendly_AR));
			tree.Children.Add(new DictionaryEntry("game6vsnetprivateAR", game6_Vs_Net_Private_AR));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Sends the exchange code under the key "code", not "private_code" as the ChangeCode methods
	/// do.
	/// </summary>
	public static void CodeCheckChange(int ID_User, string code_Exchange)
	{
		if( soap.IsCallingServer() == false )
		{
			soap.Service = "CodeCheckChange";
			SimpleTree<DictionaryEntry> tree = new SimpleTree<DictionaryEntry>(new DictionaryEntry(string.Empty, null) );
			tree.Children.Add(new DictionaryEntry("ID_user", ID_User));
            tree.Children.Add(new DictionaryEntry("code", code_Exchange));
			soap.RequestAsync(tree, time_Out);
		}
	}

	/// <summary>
	/// Delegates to the shared SoapObject; like the request methods, it throws if init has not
	/// stored one.
	/// </summary>
	public static bool FailedConnection()
	{
		return soap.FailedConnection();
	}
	/// <summary>
	/// The same check that guards every request method; poll it until it is false before reading
	/// Result or starting another call.
	/// </summary>
	public static bool IsCallingServer()
	{
		return soap.IsCallingServer();
	}
		
	/// <summary>
	/// Returns whatever the SoapObject holds from its last call, as a string. It is meaningful only
	/// once IsCallingServer is false and FailedConnection has been checked.
	/// </summary>
	public static string Result()
	{
		return soap.Results();
	}

	#endregion
}

#region OPPONENT RESULT


/// <summary>
/// A plain data record whose three public fields are what XmlSerializer writes and reads. Renaming
/// a field changes the XML element name, so existing serialized text would no longer fill that
/// field.
/// </summary>
[System.Serializable]
public class SoapData
{
    public int id_OtherUser;
    public string date;
    public string player_Name;

    #region ENCODE / DECODE

    /// <summary>
    /// Built once per type and shared by both methods, because constructing an XmlSerializer is
    /// expensive.
    /// </summary>
    static XmlSerializer serializer = new XmlSerializer(typeof(SoapData));

    /// <summary>
    /// Writes this instance as XML into a StringBuilder through a default XmlWriter, then returns
    /// the text.
    /// </summary>
    public string Serialize()
    {
        var output = new StringBuilder();
        serializer.Serialize(XmlWriter.Create(output), this);
        return output.ToString();
    }

    /// <summary>
    /// Returns null if the document's root is a different type, because of the "as" cast. Malformed
    /// XML makes Deserialize throw an InvalidOperationException.
    /// </summary>
    public static SoapData Deserialize(string serializedData)
    {
        var settings = new XmlReaderSettings();
        // Any input that contains a DOCTYPE fails with an XmlException instead of being parsed. A
        // null XmlResolver means no external resource is fetched while reading.
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        return serializer.Deserialize(XmlReader.Create(new StringReader(serializedData), settings)) as SoapData;
    }

    #endregion
}

#endregion
