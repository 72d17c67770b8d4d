/*
 * Drives the account and menu UI. CheckInput validates form fields into shared flags, and action
 * methods then record an actionType and send a SOAP request. The service's callbacks,
 * SuccessfulConnection, FailedConnection and SoapMessage, read that actionType to decide which
 * panels to switch and what to store in PlayerPrefs. Saved credentials allow AutoLogin. Ranking
 * responses are cached for a short time and parsed from slash-separated text into score rows under
 * the panel of the currently selected game.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class UserSettingsBehaviour : MonoBehaviour, I_SoapEvent {

    [SerializeField]
    public SoapService soapService;

    [Header ("Panel Login")]
    public RectTransform panel_Login;
    public InputField userName_Login;
    public Text text_Error_User_Login;
    public InputField userPassword_Login;
    public Text text_Error_Password_Login;
    public Button button_FBLogin;

    [Header ("Panel Register")]
    public RectTransform panel_Register;
    public InputField userName_Register;
    public Text text_Error_User_Register;
    public InputField userPassword_Register;
    public Text text_Error_Password_Register;
    public InputField userEmail_Register;
    public Text text_Error_Email_Register;

    [Header ("Panel GK")]
    public RectTransform panel_GK;

    [Header ("Panel SoapMessages")]
    public RectTransform panel_SoapMessages;
    public Text text_SoapMessages;

    [Header ("Panel Main")]
    public RectTransform panel_Main;

    [Header ("Panel Welcome")]
    public RectTransform panel_Welcome;

    [Header ("Panel Log_Reg")]
    public RectTransform panel_Log_Reg;

    [Header ("Panel Config")]
    public RectTransform panel_Config;
    public Button button_BindFB_Config;

    [Header ("Panel Exchange_Friend")]
    public RectTransform panel_Exchange_Friend;
    public RectTransform panel_Confirm_Exchange;
    public InputField friendCode_ExchangeFriend;
    public Text text_Error_FriendCode;
    public InputField exChangeCode_ExchangeFriend;
    public Image image_Character1;
    public Image image_Character2;
    public Sprite[] characterSprites;

    [Header ("Panel Exchange_New_Code")]
    public RectTransform panel_Exchange_New_Code;
    public InputField code_Echange_New_Code;
    public Text text_Error_Code;

    [Header ("Panel PrefabScore")]
    public GameObject score_pf;

    [Header ("Content Ranking")]
    public RectTransform panel_Free_Kick_Content_Ranking;
    public RectTransform panel_GoolKeeper_Content_Ranking;
    public RectTransform panel_Power_Shooter_Content_Ranking;
    public RectTransform panel_Sharp_Content_Ranking;
    public RectTransform panel_Skill_Content_Ranking;
    public RectTransform panel_Velocity_Content_Ranking;

    [Header ("Multiplayer")]
    public InputField name_Private_Room;
    public Text text_Error_Name_Private_Room;
    public InputField password_Private_Room;
    public Text text_Error_Password_Private_Room;

    [Header("AR stuff")]
    public Button button_AR_Option;

    [Header ("Misc")]
    private type_UserAction actionType;
    private bool lastOperationOk;
    private int lastRankingGame;
    public string FBappID = "YOUR_FACEBOOK_APP_ID";
    public float timeToShowMessage = 2.0f;
    /// <summary>
    /// Indexed by SoapMessage(int), so the position of each entry is the message code; inserting or
    /// reordering entries changes which text every code shows.
    /// </summary>
    public string[] soapMessages = new string[] { "ok", "Error de envio de email", "Email en uso",
                                                  "Nickname en uso", "No esta logueado", "Cuenta de Facebook en uso", "Ranking solicitado erroneo",
                                                  "Email no confirmado", "Usuario no registrado", "Codigo de personaje invalido", 
                                                  "No posee este personaje", "Intercambio anulado", "Intercambio con uno mismo",
                                                  "Partida no encontrada", "Cargando", "Registro correcto. Revise su correo electrónico",
                                                  "Error de entrada de formato",
                                                  "Esperando a que tu amigo introduzca el codigo", "¡¡Personaje añadido!!",
                                                  "Error en la conexion con facebook", "Fallo de conexion",
                                                  "Esperando confirmacion de tu amigo", "Cambio realizado", 
                                                  "Cancelado el cambio del personaje", "Cambio del personaje realizado con exito", "Error de conexion" };

    //FB
    private string lastOperationErrorCode = string.Empty;
    private string lastOperationErrorDescription = string.Empty;

    private bool user_OK = false;
    private bool password_OK = false;
    private bool email_OK = false;
    private bool isEmail = false;
    private bool code_OK = false;
    private bool ranking_Top10 = false;
    private bool roomName_OK = false;

    /// <summary>
    /// Raw ranking responses kept for replay. An empty string means nothing is cached. Both are
    /// cleared when the selected game changes and by the delayed ResetRankingString.
    /// </summary>
    string lastRankingTop10 = string.Empty;
    string lastRankingPersonal = string.Empty;

    /// <summary>
    /// Each ranking score arrives as a float and is multiplied by this, then truncated for display:
    /// 0.5 becomes 1666.
    /// </summary>
    float multiplier_Score = 3333;

    void Start() {
        if (PlayerPrefs.GetInt("account_fb_bind", 0) == 0) {
            button_FBLogin.interactable = true;
        } else {
            button_FBLogin.interactable = false;
        }
        EncryptedPlayerPrefs.Init();
        UpdateCharStatus.CheckCharactersAvailable();
        // Hands this object to the service as its I_SoapEvent listener, so the callbacks below can
        // be raised for its requests.
        soapService.NotifyMe (this);
    }
    
    /// <summary>
    /// inputType selects the field to check: 0 and 1 for login, 2 to 4 for register, 5 and 6 for
    /// 8-character codes, 7 and 8 for the private room. user_OK and password_OK are shared between
    /// forms, so the last check run decides what Login or Register sees.
    /// </summary>
    public void CheckInput (int inputType) {
        switch (inputType) {
        case 0:
            Regex regex_Login;
            // The login box takes an email or a username. The choice is kept in isEmail so a
            // successful login is saved under the matching PlayerPrefs key.
            if (userName_Login.text.Contains ("@")) {
                isEmail = true;
                // This pattern has no ^ or $ anchors, so it passes whenever some part of the text
                // looks like an address.
                regex_Login = new Regex (@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            } else {
                isEmail = false;
                regex_Login = new Regex (@"^[a-zA-Z][a-zA-Z0-9]*$");                
            }

            if (regex_Login.IsMatch (userName_Login.text)) {
                user_OK = true;
                text_Error_User_Login.gameObject.SetActive (false);
            } else {
                user_OK = false;
                text_Error_User_Login.gameObject.SetActive (true);
            }
            break;

        case 1:
            Regex regex_Password_Login = new Regex (@"^[a-zA-Z0-9]*$");

            // Passwords must be 8 to 16 characters and only ASCII letters and digits. The length
            // test runs first, so a valid 7-character password still shows the error.
            if ((userPassword_Login.text.Length) < 8 || (userPassword_Login.text.Length) > 16) {
                password_OK = false;
                text_Error_Password_Login.gameObject.SetActive (true);
            } else if (regex_Password_Login.IsMatch (userPassword_Login.text)) {
                password_OK = true;
                text_Error_Password_Login.gameObject.SetActive (false);
            } else {
                password_OK = false;
                text_Error_Password_Login.gameObject.SetActive (true);
            }
            break;

        case 2:
            Regex regex_User_Register = new Regex (@"^[a-zA-Z][a-zA-Z0-9]*$");

            // Registered usernames must have 4 to 16 characters and start with a letter.
            if ((userName_Register.text.Length) < 4 || (userName_Register.text.Length) > 16) {
                user_OK = false;
                text_Error_User_Register.gameObject.SetActive (true);
            } else if (regex_User_Register.IsMatch (userName_Register.text)) {
                user_OK = true;
                text_Error_User_Register.gameObject.SetActive (false);
            } else {
                user_OK = false;
                text_Error_User_Register.gameObject.SetActive (true);
            }
            break;

        case 3:
            Regex regex_Password_Register = new Regex (@"^[a-zA-Z0-9]*$");

            if ((userPassword_Register.text.Length) < 8 || (userPassword_Register.text.Length) > 16) {
                password_OK = false;
                text_Error_Password_Register.gameObject.SetActive (true);
            } else if (regex_Password_Register.IsMatch (userPassword_Register.text)) {
                password_OK = true;
                text_Error_Password_Register.gameObject.SetActive (false);
            } else {
                password_OK = false;
                text_Error_Password_Register.gameObject.SetActive (true);
            }
            break;

        case 4:
            Regex regex_Email_Register = new Regex (@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");

            if (regex_Email_Register.IsMatch (userEmail_Register.text)) {
                email_OK = true;
                text_Error_Email_Register.gameObject.SetActive (false);
            } else {
                email_OK = false;
                text_Error_Email_Register.gameObject.SetActive (true);
            }

            break;

        case 5:

            if ((friendCode_ExchangeFriend.text.Length) != 8) {
                code_OK = false;
                text_Error_FriendCode.gameObject.SetActive (true);
            } else {
                code_OK = true;
                text_Error_FriendCode.gameObject.SetActive (false);
            }

            break;

        case 6:
            if ((code_Echange_New_Code.text.Length) != 8) {
                code_OK = false;
                text_Error_Code.gameObject.SetActive (true);
            } else {
                code_OK = true;
                text_Error_Code.gameObject.SetActive (false);
            }
            break;

        // MULTIPLAYER CHECK INPUTS
        case 7:
            if ((name_Private_Room.text.Length) > 0) {
                roomName_OK = true;
                text_Error_Name_Private_Room.gameObject.SetActive (false);
            } else {
                roomName_OK = false;
                text_Error_Name_Private_Room.gameObject.SetActive (true);
            }
            break;

        case 8:
            // This sets the same password_OK flag that Login and Register read.
            if ((password_Private_Room.text.Length) > 0) {
                password_OK = true;
                text_Error_Password_Private_Room.gameObject.SetActive (false);
            } else {
                password_OK = false;
                text_Error_Password_Private_Room.gameObject.SetActive (true);
            }
            break;
        }
    }

    /// <summary>
    /// Called after every response, so a later Login or Register needs fresh CheckInput calls
    /// before it does anything.
    /// </summary>
    public void ResetOks () {
        user_OK = false;
        email_OK = false;
        password_OK = false;
        isEmail = false;
        code_OK = false;
    }

    public void ResetInputs () {
        userName_Login.text = string.Empty;
        userName_Register.text = string.Empty;

        userPassword_Login.text = string.Empty;
        userPassword_Register.text = string.Empty;

        userEmail_Register.text = string.Empty;

        friendCode_ExchangeFriend.text = string.Empty;
    }

    /// <summary>
    /// Polls the server only when a character exchange is waiting for confirmation.
    /// </summary>
    public void checkChars () {
        // check if there is a pending confirm
        if (GameOptions.GetPendingConfirmChangeChar ()) {
            // Minutes from now until the stored exchange time, truncated: 7.9 minutes ahead gives
            // 7.
            int diffMin = (int) ((GameOptions.GetDateTimeChangeChar () - System.DateTime.UtcNow).TotalMinutes);
            Debug.LogError ("min: " + diffMin);
            if (diffMin > 0) {
                // With 7 minutes left and a stored call count of 10, the count becomes 7 in both
                // GameOptions and PlayerPrefs and a check is sent; with 10 or more left, nothing
                // is sent.
                if (diffMin < GameOptions.GetNumberOfCalls ()) {
                    // only if time less than the value kept by the app
                    GameOptions.SetNumberOfCalls (diffMin);
                    PlayerPrefs.SetInt ("num_calls", diffMin);
                    soapService.CodeCheckChange ();
                }
            } else {
                // restart the number of calls and make the call
                GameOptions.SetNumberOfCalls (0);
                PlayerPrefs.SetInt ("num_calls", 0);
                soapService.CodeCheckChange ();
            }
        }
    }

    /// <summary>
    /// Tries saved credentials in order: email, then username, both with the same stored password,
    /// then a bound Facebook token. With none saved it opens the login/register panel and sends
    /// nothing.
    /// </summary>
    public void AutoLogin () {
        actionType = type_UserAction.autologin;

        if (PlayerPrefs.GetString ("account_email", string.Empty) != string.Empty) {
            soapService.LoginUser (PlayerPrefs.GetString ("account_email", string.Empty), PlayerPrefs.GetString ("account_password", string.Empty));
        } else if (PlayerPrefs.GetString ("account_user", string.Empty) != string.Empty) {
            soapService.LoginUser (PlayerPrefs.GetString ("account_user", string.Empty), PlayerPrefs.GetString ("account_password", string.Empty));
        } else if (PlayerPrefs.GetInt ("account_fb_bind", 0) == 1) {
            soapService.LoginFacebook (PlayerPrefs.GetString ("account_fb_token", string.Empty), PlayerPrefs.GetString ("account_fb_id", string.Empty));
        } else {
            panel_Log_Reg.gameObject.SetActive (true);
        }
    }

    public void Login () {

        // Does nothing unless CheckInput has approved both fields since the last reset.
        if (user_OK && password_OK) {
            actionType = type_UserAction.login;
            soapService.LoginUser (userName_Login.text, userPassword_Login.text);
        }
    }

    /// <summary>
    /// Wipes every saved credential key, so the next AutoLogin falls through to the login/register
    /// panel.
    /// </summary>
    public void Logout () {
        PlayerPrefs.SetInt ("account_fb_bind", 0);
        PlayerPrefs.SetString ("account_fb_token", string.Empty);
        PlayerPrefs.SetString ("account_fb_id", string.Empty);

        PlayerPrefs.SetString ("account_email", string.Empty);
        PlayerPrefs.SetString ("account_user", string.Empty);
        PlayerPrefs.SetString ("account_password", string.Empty);

        button_FBLogin.interactable = true;

        this.actionType = type_UserAction.idle;
        FBLogout ();
    }

    public void Register () {

        if (user_OK && password_OK && email_OK) {
            actionType = type_UserAction.register;
            soapService.RegisterUser (userName_Register.text, userEmail_Register.text, userPassword_Register.text);
        }
    }

    public void RedeemCode () {

        if (code_OK) {
            actionType = type_UserAction.redeemCode;
            soapService.RedeemCode (code_Echange_New_Code.text);
        }
    }

    /// <summary>
    /// Clears the visible rows first, so a cached replay or a new response starts from an empty
    /// panel.
    /// </summary>
    public void RequestRanking () {

        actionType = type_UserAction.requestRanking;

        ResetRanking ();
        // Cached text belongs to one game, so switching games drops it before it can be shown
        // under the wrong panel.
        if (lastRankingGame != (int) GameOptions.GetGameToLoad ()) {
            ResetRankingString ();
            lastRankingGame = (int) GameOptions.GetGameToLoad ();
        }
        if (ranking_Top10) {
            if (lastRankingTop10 == string.Empty) {
                //**********************************SOAP CONNECTION
                soapService.RequestRanking (GameOptions.GetIdUser (), (int) GameOptions.GetGameToLoad (), 0);
            } else {
                // A cached response is replayed through the success path without contacting the
                // server; actionType is already requestRanking, so it is parsed the same way.
                SuccessfulConnection ();
            }
        } else {
            if (lastRankingPersonal == string.Empty) {
                //**********************************SOAP CONNECTION
                soapService.RequestRanking (GameOptions.GetIdUser (), (int) GameOptions.GetGameToLoad (), 1);
            } else {
                SuccessfulConnection ();
            }
        }
        // The cache lives about 20 seconds from the first request in a window. Later requests do
        // not extend it, because a pending reset is not rescheduled.
        if (!IsInvoking ("ResetRankingString")) {
            Invoke ("ResetRankingString", 20.0f);
        }
    }

    public void ResetRankingString () {
        Debug.Log ("RESEEEEEEEET");
        lastRankingTop10 = string.Empty;
        lastRankingPersonal = string.Empty;
    }

    /// <summary>
    /// 0 selects the personal list and 1 the top list; any other value keeps the current mode but
    /// still clears and re-requests.
    /// </summary>
    public void ChangeRankingType (int type) {

        switch (type) {
        case 0:
            ranking_Top10 = false;
            break;
        case 1:
            ranking_Top10 = true;
            break;
        }
        ResetRanking ();
        // The request runs a tenth of a second later, via Invoke, rather than inside this call.
        Invoke ("RequestRanking", 0.10f);
    }

    public void ResetRankingType () {
        ranking_Top10 = false;
    }

    /// <summary>
    /// Picks the content panel of the current game and destroys its row objects.
    /// </summary>
    public void ResetRanking () {
        RectTransform panel_CleanRanking = null;
        switch (GameOptions.GetGameToLoad ()) {
        case Type_Game_To_Load.game:
            panel_CleanRanking = panel_Free_Kick_Content_Ranking;
            break;
        case Type_Game_To_Load.mental:
            panel_CleanRanking = panel_GoolKeeper_Content_Ranking;
            break;
        case Type_Game_To_Load.power:
            panel_CleanRanking = panel_Power_Shooter_Content_Ranking;
            break;
        case Type_Game_To_Load.precision:
            panel_CleanRanking = panel_Sharp_Content_Ranking;
            break;
        case Type_Game_To_Load.skill:
            panel_CleanRanking = panel_Skill_Content_Ranking;
            break;
        case Type_Game_To_Load.velocity:
            panel_CleanRanking = panel_Velocity_Content_Ranking;
            break;
        }
        // Destroys from the last child down, so removing one child never shifts the indices still
        // to be visited.
        for (int i = panel_CleanRanking.childCount - 1; i >= 0; i--) {
            DestroyImmediate (panel_CleanRanking.GetChild (i).gameObject);
        }
    }
    public void Create_Enter_PrivateRoom () {
        if (roomName_OK) {
            // The game type name is appended, so the same room name typed in two different games
            // gives two different room names.
            GameOptions.private_game_name = name_Private_Room.text + GameOptions.GetGameToLoad ().ToString ();
            GameOptions.private_game_password = password_Private_Room.text;
            ResetOks ();
        }
    }

    //========CHANGE CODE
    public void ChangeCodeRequest () {
        this.actionType = type_UserAction.changeCodeRequest;
        //**********************************SOAP CONNECTION
        Debug.Log (GameOptions.GetCharacter1 ());
        // Asks the server for an exchange code for the player's first character slot. On success
        // the code is shown in exChangeCode_ExchangeFriend.
        soapService.ChangeCodeGet(GameOptions.GetCharacter1());
    }

    public void ChangeCodeInser () {

        if (code_OK) {
            actionType = type_UserAction.changeCodeInsert;
            //**********************************SOAP CONNECTION
            soapService.ChangeCodeInsert(friendCode_ExchangeFriend.text);
        }
    }

    public void InitExchangeCodeFriend () {
        exChangeCode_ExchangeFriend.text = GameOptions.GetChangeCode ();
    }

    public void ConfirmChangeCodeFriend () {
        this.actionType = type_UserAction.confirmChangeCodeFriend;
        // The code is stored in GameOptions and PlayerPrefs before the request is sent, so it is
        // kept even if the confirmation fails.
        GameOptions.SetChangeCodeFriend (exChangeCode_ExchangeFriend.text);
        PlayerPrefs.SetString ("change_code_char", exChangeCode_ExchangeFriend.text);
        //**********************************SOAP CONNECTION
        soapService.ChangeCodeConfirmExchange(exChangeCode_ExchangeFriend.text);
    }

    /*******************************************************************************************************
								AUXILIAR METHODS
	*******************************************************************************************************/

    public void SuccessfulConnection () {

        // Runs for fresh server responses and for cached ranking replays alike. Whatever the
        // action, it ends by resetting actionType, inputs, validation flags and the message panel.
        switch (this.actionType) {
        case type_UserAction.autologin:
            panel_Welcome.gameObject.SetActive (false);
            panel_Main.gameObject.SetActive (true);
            break;
        case type_UserAction.login:
            // isEmail still holds the result of the last login-field check, which chooses the key
            // AutoLogin will read first.
            if (isEmail) {
                PlayerPrefs.SetString ("account_email", userName_Login.text);
            } else {
                PlayerPrefs.SetString ("account_user", userName_Login.text);
            }

            PlayerPrefs.SetString ("account_password", userPassword_Login.text);

            panel_Login.gameObject.SetActive (false);
            panel_Main.gameObject.SetActive (true);
            if (PlayerPrefs.GetInt ("account_fb_bind", 0) != 0) {
                button_BindFB_Config.interactable = false;
            } else {
                button_BindFB_Config.interactable = true;
            }
            break;

        case type_UserAction.register:
            panel_Register.gameObject.SetActive (false);
            panel_Login.gameObject.SetActive (true);
            break;

        case type_UserAction.fblogin:
            PlayerPrefs.SetInt ("account_fb_bind", 1);
            panel_Login.gameObject.SetActive (false);
            panel_Main.gameObject.SetActive (true);
            button_BindFB_Config.interactable = false;
            break;

        case type_UserAction.bindaccount:
            PlayerPrefs.SetInt ("account_fb_bind", 1);

            break;

        // CHANGE CODE COUNTER

        case type_UserAction.changeCodeRequest:
            exChangeCode_ExchangeFriend.text = GameOptions.GetChangeCode ();
            break;

        case type_UserAction.changeCodeInsert:
            panel_Confirm_Exchange.gameObject.SetActive (true);
            // Both sprites are looked up by the character indices in GameOptions, so
            // characterSprites must cover every index the server can return.
            image_Character1.sprite = characterSprites [GameOptions.GetCharacter1 ()];
            image_Character2.sprite = characterSprites [GameOptions.GetCharacter2 ()];
            break;

        case type_UserAction.confirmChangeCodeFriend:
            panel_Confirm_Exchange.gameObject.SetActive (false);
            panel_Exchange_Friend.gameObject.SetActive (false);
            panel_Main.gameObject.SetActive (true);
            break;

        // RANKING
        case type_UserAction.requestRanking:
            // The top and personal lists are cached separately. The service's last string is read
            // only on a cache miss, and is then stored for replay.
            string _rankingData = string.Empty;
            if (ranking_Top10) {
                if (lastRankingTop10 != string.Empty) {
                    _rankingData = lastRankingTop10;
                } else {
                    _rankingData = soapService.GetLastString ();
                    lastRankingTop10 = _rankingData;
                }
            } else {
                if (lastRankingPersonal != string.Empty) {
                    _rankingData = lastRankingPersonal;
                } else {
                    _rankingData = soapService.GetLastString ();
                    lastRankingPersonal = _rankingData;
                }
            }

            // A response of zero or one character draws no rows, and after the switch the flags
            // are still reset.
            if (_rankingData.Length > 1) {
                string[] splitStr = _rankingData.Split (new char[] { '/' });

                GameObject newScore;
                RectTransform panel_SelectRanking = null;
                switch (GameOptions.GetGameToLoad ()) {
                case Type_Game_To_Load.game:
                    panel_SelectRanking = panel_Free_Kick_Content_Ranking;
                    break;
                case Type_Game_To_Load.mental:
                    panel_SelectRanking = panel_GoolKeeper_Content_Ranking;
                    break;
                case Type_Game_To_Load.power:
                    panel_SelectRanking = panel_Power_Shooter_Content_Ranking;
                    break;
                case Type_Game_To_Load.precision:
                    panel_SelectRanking = panel_Sharp_Content_Ranking;
                    break;
                case Type_Game_To_Load.skill:
                    panel_SelectRanking = panel_Skill_Content_Ranking;
                    break;
                case Type_Game_To_Load.velocity:
                    panel_SelectRanking = panel_Velocity_Content_Ranking;
                    break;
                }

                if (ranking_Top10) {
                    int rankNumber = 1;
                    // Top-list text alternates name and score. For "Ann/0.5/Bob/0.3" the rows are
                    // 1 Ann 1666 and 2 Bob 999. The i < Length-1 bound skips a trailing lone
                    // element, such as the empty one after a final slash.
                    for (int i = 0; i < splitStr.Length - 1; i += 2) {
                        newScore = Instantiate (score_pf, Vector3.zero, Quaternion.identity) as GameObject;
                        newScore.transform.SetParent (panel_SelectRanking.transform);
                        newScore.transform.localScale = Vector3.one;
                        newScore.GetComponent<ScoreCFG> ().SetCFG ((rankNumber).ToString (), splitStr [i], ((int) ((float.Parse (splitStr [i + 1]) * multiplier_Score))).ToString ());
                        rankNumber++;
                    }
                } else {
                    // Personal-list text comes in triples of position, name and score, so a
                    // player's name sits at index 1, 4, 7 and so on. IndexOf gives -1 when the
                    // player's nickname is missing, which falls into the full list below.
                    int positionPlayerInRanking = System.Array.IndexOf (splitStr, GameOptions.GetNickName ());
                    // The whole list is drawn when it has fewer than 30 parts (under ten rows) or
                    // when the player's name lies in the first four rows.
                    if (splitStr.Length < 30 || positionPlayerInRanking < 12) {
                        // Show the first 10 players
                        for (int i = 0; i < splitStr.Length - 1; i += 3) {
                            newScore = Instantiate (score_pf, Vector3.zero, Quaternion.identity) as GameObject;
                            newScore.transform.SetParent (panel_SelectRanking.transform);
                            newScore.transform.localScale = Vector3.one;
                            newScore.GetComponent<ScoreCFG> ().SetCFG (splitStr [i], splitStr [i + 1], ((int) ((float.Parse (splitStr [i + 2]) * multiplier_Score))).ToString ());
                        }
                    } else {
                        // Show the position of the player and 5 before and after
                        int firstShownIndex = 0;
                        // Otherwise a window starts 13 parts before the player's name. A name at
                        // index 31 (row 10) starts at index 18 (row 6), so rows 6 to 16 are shown.
                        if ((positionPlayerInRanking > 12) && ((positionPlayerInRanking + 15) < splitStr.Length)) {
                            firstShownIndex = positionPlayerInRanking - 13;
                        } else if ((positionPlayerInRanking > 12) && ((positionPlayerInRanking + 15) >= splitStr.Length)) {
                            firstShownIndex = positionPlayerInRanking - (splitStr.Length - positionPlayerInRanking - 1);
                        }
                        // The window holds at most 11 rows (33 parts in steps of 3) and stops
                        // early when the start of a row runs past the end of the data.
                        for (int i = 0; i < 33 && firstShownIndex + i < splitStr.Length; i += 3) {
                            newScore = Instantiate (score_pf, Vector3.zero, Quaternion.identity) as GameObject;
                            newScore.transform.SetParent (panel_SelectRanking.transform);
                            newScore.transform.localScale = Vector3.one;
                            newScore.GetComponent<ScoreCFG> ().SetCFG (splitStr [firstShownIndex + i], splitStr [firstShownIndex + i + 1], ((int) ((float.Parse (splitStr [firstShownIndex + i + 2]) * multiplier_Score))).ToString ());
                        }
                    }
                }
            }

            break;
        }
        actionType = type_UserAction.idle;
        ResetInputs ();
        ResetOks ();
        ResetSoapMessages ();
    }

    public void SoapMessage (int msgIdx) {
        panel_SoapMessages.gameObject.SetActive (true);
        text_SoapMessages.text = soapMessages [msgIdx];
        // A new message restarts the hide timer, so each message gets the full timeToShowMessage
        // on screen.
        if (IsInvoking ("ResetSoapMessages")) {
            CancelInvoke ("ResetSoapMessages");
            Invoke ("ResetSoapMessages", timeToShowMessage);
        } else {
            Invoke ("ResetSoapMessages", timeToShowMessage);
        }
    }

    /// <summary>
    /// With hideMsg false the text stays until ResetSoapMessages runs, for example at the end of
    /// the next successful response.
    /// </summary>
    public void SoapMessage (string msg, bool hideMsg) {
        if (hideMsg) {
            panel_SoapMessages.gameObject.SetActive (true);
            text_SoapMessages.text = msg;
            Invoke ("ResetSoapMessages", timeToShowMessage);
        } else {
            panel_SoapMessages.gameObject.SetActive (true);
            text_SoapMessages.text = msg;
        }
    }

    public void ResetSoapMessages () {
        panel_SoapMessages.gameObject.SetActive (false);
        text_SoapMessages.text = string.Empty;
    }

    public void FailedConnection () {
        // Only a failed auto-login changes panels: it shows the connection-failure message and
        // sends the player from the welcome panel to login/register. Other failures only clear the
        // form.
        switch (actionType) {
        case type_UserAction.autologin:
            SoapMessage (20);
            panel_Welcome.gameObject.SetActive (false);
            panel_Log_Reg.gameObject.SetActive (true);
            break;
        }

        ResetInputs ();
        ResetOks ();
    }

    // Login
    public void FBLogin () {
        // Only records the pending action; SuccessfulConnection later stores the Facebook bind
        // flag and switches to the main panel.
        this.actionType = type_UserAction.fblogin;
    }

    public void BindFBAccount () {
        this.actionType = type_UserAction.bindaccount;
    }

    public void FBInitCompleted () {
    }

    public void FBLoginSucess () {
    }

    public void FBLoginFail () {
        // Failure details are kept in fields instead of being shown.
        this.lastOperationErrorCode = "0";
        this.lastOperationErrorDescription = "Login Fails";
        this.lastOperationOk = false;
    }

    public void FBLoginCanceledByUser () {
        this.lastOperationErrorCode = "1";
        this.lastOperationErrorDescription = "User Cancel";
        this.lastOperationOk = false;
    }

    public void FBUserNameObtained (string userName) {
    }

    public static void FBLogout () {
    }
}
