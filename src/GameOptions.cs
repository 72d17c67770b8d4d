/*
 * Holds settings and session values that menus, scenes and network code share through static
 * fields, which keep their values across scene loads. Each Get or Set method only reads or writes
 * one public field, so callers may also use the fields directly, as SkillGameController does with
 * game_mode and game_to_load. The network timings and game names drive the match search in
 * SkillGameController, and GetErrorMessage turns a numeric result code into display text.
 */
using UnityEngine;
using System;

public static class GameOptions 
{
    /// <summary>
    /// Null means no character was chosen; SkillGameController.Awake then puts in default character
    /// resource names.
    /// </summary>
    public static string player01_name = null;
    public static string player02_name = null;
	public static string gk01_name = null;	
    public static string gk02_name = null;

    public static Type_Game_To_Load game_to_load;

    public static Type_Mode game_mode;
    public static Type_Camera camera_mode;
    public static string date;
    public static int char_1;
    public static int char_2;

    public static Type_Menu_To_Load menu_to_show_on_init = Type_Menu_To_Load.characters_collection;

    /// <summary>
    /// Both ids are sent with competitive results; the host puts id_User first and the client puts
    /// id_OtherPlayer first, so both sides report the host's id in the same slot.
    /// </summary>
    public static int id_User = 0;
    public static int id_OtherPlayer = 0;

    public static string nickName = string.Empty;

    public static string change_Code;
    public static string change_Code_Friend;
    public static bool pending_Confirm_Change_Char = false;

    public static DateTime time_Change_Char;
    public static int number_Of_Calls = 0;

    public static Type_Prev_Menu_Ranking previous_Menu_Ranking;

    /// <summary>
    /// Delay between host-list polls while searching as a client: the first poll comes 0.5 s after
    /// the search starts, then one every 5 s.
    /// </summary>
    public static float seconds_among_net_checks = 5;
    /// <summary>
    /// How long a registered host waits for a rival before it gives up and searches as a client
    /// again.
    /// </summary>
    public static float seconds_waiting_as_host = 60;
    /// <summary>
    /// Compared with an int counter of failed polls or joins; with 5, polls at 0.5, 5.5, 10.5, 15.5
    /// and 20.5 s that all fail switch the player to hosting right after the fifth.
    /// </summary>
    public static float max_checks_to_change_net_mode = 5;
    /// <summary>
    /// Chooses which master-server game type is used and whether the private password applies;
    /// competitive games also send results over SOAP.
    /// </summary>
    public static Type_Net_Game_Style net_game_style = Type_Net_Game_Style.private_game;

    /// <summary>
    /// These three names are the master-server game type for each net game style, so only players
    /// using the same style see each other's hosts.
    /// </summary>
    public static string game_competitive_name = "Almelio Soccer Squad";
    public static string game_non_competitive_name = "BSS Non Competitive";
    public static string private_game_name = "BSS Private";
    /// <summary>
    /// Used both as the host's incoming password and as the password a client gives when joining a
    /// private game, so both sides must hold the same value.
    /// </summary>
    public static string private_game_password = "MyPassword";

    /// <summary>
    /// Per-mode names; skill_game_name is registered as the host's game name and is the name a
    /// searching client matches in the host list.
    /// </summary>
    public static string main_game_name = "main";
    public static string skill_game_name = "skill";
    public static string velocity_game_name = "velocity";
    public static string precision_game_name = "precision";
    public static string power_game_name = "power";
    public static string focus_game_name = "focus";

    public static Color color_player_1 = new Color(0, 0.433f, 0.543f, 1f);
    public static Color color_player_2 = new Color(0.129f, 0.543f, 0f, 1f);

    /// <summary>
    /// Indexed by the numeric result code, with 0 meaning success; the empty entries at 14, 15 and
    /// 18 give an empty message.
    /// </summary>
    private static string[] error_messages = 
	{
        "ok",
		"Error de envio de email",
		"Email en uso",
		"Nickname en uso", 
		"No esta logueado",  
		"Cuenta de Facebook en uso",
		"Ranking solicitado erroneo",
		"Email no confirmado",
		"Usuario no registrado",
		"Codigo de personaje invalido",
		"No posee este personaje",
		"Intercambio anulado",
		"Intercambio con uno mismo",
		"Partida no encontrada",
		"",
		"",
		"Error de entrada de formato",
		"Esperando a que tu amigo introduzca el codigo",
		"",
		"Error en la conexion con facebook"
	};

    public static string GetPlayer1Name()
    {
        return player01_name;
    }

    public static string GetPlayer2Name()
    {
        return player02_name;
    }

    public static void SetPlayer1Name(string name)
    {
        player01_name = name;
    }

    public static void SetPlayer2Name(string name)
    {
        player02_name = name;
    }

    public static string GetGK1Name()
    {
        return gk01_name;
    }

    public static string GetGK2Name()
    {
        return gk02_name;
    }

    public static void SetGK1Name(string name)
    {
        gk01_name = name;
    }

    public static void SetGK2Name(string name)
    {
        gk02_name = name;
    }

    public static void SetGameMode(Type_Mode gm)
    {
        game_mode = gm;
    }

    public static void SetCameraMode(Type_Camera cm)
    {
        camera_mode = cm;
    }

    public static void GameToLoad(Type_Game_To_Load g_t_l)
    {
        game_to_load = g_t_l;
    }

    public static Type_Game_To_Load GetGameToLoad()
    {
        return game_to_load;
    }

    public static Type_Mode GetGameMode()
    {
        return game_mode;
    }

    public static Type_Camera GetCameraMode()
    {
        return camera_mode;
    }

    public static Type_Menu_To_Load GetMenuToShowOnInit()
    {
        return menu_to_show_on_init;
    }

    public static void SetMenuToShowOnInit(Type_Menu_To_Load menu)
    {
        menu_to_show_on_init = menu;
    }

    public static void SetIdUser(int user)
    {
        id_User = user;
    }

    public static int GetIdUser()
    {
        return id_User;
    }

    public static void SetIdUserOtherPlayer(int user)
    {
        id_OtherPlayer = user;
    }

    public static int GetIdUserOtherPlayer()
    {
        return id_OtherPlayer;
    }

    public static void SetDate(string d)
    {
        date = d;
    }

    public static string GetDate()
    {
        return date;
    }

    public static void SetCharacter1(int ch)
    {
        char_1 = ch;
    }

    public static int GetCharacter1()
    {
        return char_1;
    }

    public static void SetCharacter2(int ch)
    {
        char_2 = ch;
    }

    public static int GetCharacter2()
    {
        return char_2;
    }

    public static void SetChangeCode(string code)
    {
        change_Code = code;
    }

    public static string GetChangeCode()
    {
        return change_Code;
    }

    public static void SetChangeCodeFriend(string code)
    {
        change_Code_Friend = code;
    }

    public static string GetChangeCodeFriend()
    {
        return change_Code_Friend;
    }

    public static void SetPendingConfirmChangeChar(bool change)
    {
        pending_Confirm_Change_Char = change;
    }

    public static bool GetPendingConfirmChangeChar()
    {
        return pending_Confirm_Change_Char;
    }

    public static void SetNickName(string name)
    {
        nickName = name;
    }

    public static string GetNickName()
    {
        return nickName;
    }

    public static void SetNetGameStyle(Type_Net_Game_Style type_Net_Game)
    {
        net_game_style = type_Net_Game;
    }

    public static Type_Net_Game_Style GetNetGameStyle()
    {
        return net_game_style;
    }

    public static void SetPrevMenu(Type_Prev_Menu_Ranking previous_Menu)
    {
        previous_Menu_Ranking = previous_Menu;
    }

    public static Type_Prev_Menu_Ranking GetPrevMenu()
    {
        return previous_Menu_Ranking;
    }

    public static void SetTimeChangeChar(DateTime d_Time)
    {
        time_Change_Char = d_Time;
    }

    public static DateTime GetDateTimeChangeChar()
    {
        return time_Change_Char;
    }

    public static void SetNumberOfCalls(int calls)
    {
        number_Of_Calls = calls;
    }

    public static int GetNumberOfCalls()
    {
        return number_Of_Calls;
    }

    /// <summary>
    /// Codes outside 0 to 19 return the fixed text ERROR, so -1 or 20 never throw; an in-range
    /// empty entry returns an empty string.
    /// </summary>
    public static string GetErrorMessage(int number)
    {
        if (number >= 0 && number < error_messages.Length)
        {
            return error_messages[number];
        }

        return "ERROR";
    }

    
}
