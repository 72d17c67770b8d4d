/*
 * Acts as the main-menu hub that UI elements call. It plays button sounds, opens
 * character-selector panels and forwards account, code, ranking, room and game-setting actions to
 * the UserSettingsBehaviour and GameSettingsBehaviour it holds. InitGUI reaches both settings
 * objects through this class, and CreateCharSelPanel hands this instance to the panels it creates.
 */
using UnityEngine;

public class HUDManagement : MonoBehaviour {
    public 	AudioClip[] buttonSounds;
    public 	GameObject[] charSelector_pf;
    public	Canvas canvas_GUI;
    public	Canvas canvas_Loading;

    public 	UserSettingsBehaviour userSettings;
    public 	GameSettingsBehaviour gameSettings;


    void Start()
    {
        // The screen stays on while the menu is shown.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// idx selects a clip from buttonSounds and must be within its bounds; the clip is played on
    /// the fxs channel.
    /// </summary>
    public void PlayButtonSound(int idx){
		AudioHandler.PlaySound(Type_Audio.fxs,buttonSounds[idx], false);
	}

	public void StopSound(){
		// Re-runs Init before stopping effects, so the saved music preference is reapplied to the
		// toggles and music source.
		gameSettings.Init();
		AudioHandler.StopFXS();
	}



	public void InstructionButton(){
		// ExternalEval runs this JavaScript in the page that hosts the player, which opens a new
		// browser window.
		Application.ExternalEval("window.open('http://www.game-portal.example/new_web/index.html')");
		
	}

	public void CreateCharSelPanel(int idx){
		// Character data is refreshed before the selector is built from it.
		userSettings.checkChars();
		GameObject goBuffer = null;
		
		// idx must be 0, 1 or 2; any other value leaves goBuffer null, and the GetComponent call
		// below then throws a NullReferenceException.
		switch(idx){
		case 0: goBuffer = Instantiate(charSelector_pf[0]) as GameObject;
			break;
		case 1: goBuffer = Instantiate(charSelector_pf[1]) as GameObject;
			break;
		case 2: goBuffer = Instantiate(charSelector_pf[2]) as GameObject;
			break;
		}
		
		// The new panel gets the exchange and GK panels, both canvases and this manager, so it can
		// drive them and later show the main GUI again.
		goBuffer.GetComponent<CharSelectorGUI>().SetCFG(userSettings.panel_Exchange_Friend,userSettings.panel_Exchange_New_Code,userSettings.panel_GK,canvas_GUI,canvas_Loading,this);
		// The main GUI canvas is hidden while the selector is on screen.
		canvas_GUI.gameObject.SetActive(false);
	}



	#region PUBLIC_FUNCTIONS

	/// <summary>
	/// Each method below passes its call and arguments unchanged to userSettings or gameSettings.
	/// </summary>
	public void CheckInput(int inputType){
		userSettings.CheckInput(inputType);
	}

	public void AutoLogin(){
		userSettings.AutoLogin();
	}

	public void Login(){
		userSettings.Login();
	}

	public void FBLogin(){
		userSettings.FBLogin();
	}

	public void Register(){
		userSettings.Register();
	}

	public void Logout(){
		userSettings.Logout();
	}

	public void BindAccount(){
		userSettings.BindFBAccount();
	}

	public void ChangeCodeRequest(){
		// The change-code request is sent only when GameOptions holds a non-empty change code.
		if(GameOptions.GetChangeCode()!=string.Empty){
			userSettings.ChangeCodeRequest();
		}
	}

	public void ChangeCodeInser(){
		userSettings.ChangeCodeInser();
	}

	public void ConfirmChangeCodeFriend(){
		userSettings.ConfirmChangeCodeFriend();
	}

	public void RedeemCode(){
		userSettings.RedeemCode();
	}

	public void RequestRanking(){
		userSettings.RequestRanking();
	}

	public void ResetRanking(){
		userSettings.ResetRanking();
	}

	public void ResetRankingString(){
		userSettings.ResetRankingString();
	}

	public void ResetRankingType(){
		userSettings.ResetRankingType();
	}

	public void ChangeRankingType(int type){
		userSettings.ChangeRankingType(type);
	}

	public void PrivateRoom(){
		userSettings.Create_Enter_PrivateRoom();
	}

	public void SetMusic (bool enable) {
		gameSettings.SetMusic(enable);
	}

	public void SetGameType (int typeGameIdx) {
		gameSettings.SetGameType(typeGameIdx);
	}

	public void SetNetTypeGame (int typeNetGame) {
		gameSettings.SetNetTypeGame(typeNetGame);
	}

	public void SelectRival (int typeRivalIdx) {
		gameSettings.SelectRival(typeRivalIdx);
	}

	public void SelectCameraMode (int cameraModeIdx) {
		gameSettings.SelectCameraMode(cameraModeIdx);
	}

    #endregion PUBLIC_FUNCTIONS
}
