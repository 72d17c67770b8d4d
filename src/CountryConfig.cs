/*
 * Chooses country-specific menu, ball and advertisement images, downloads them, caches them as PNG
 * files, and seeds default high-score tables. On a first run, Start or Init calls getData to write
 * those tables. Separately, a country lookup reply reaches parseXML through WaitForRequest, and
 * parseXML hands the country name to setCountryConfig. That method fetches the country's XML file
 * and starts WaitForDownload. WaitForDownload fetches seven images in a fixed order, updates a
 * progress label, and saves each image as a PNG. On later runs, checkData reloads those PNGs into
 * the texture fields.
 */
using System;
using System.IO;
using System.Net;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class CountryConfig  : MonoBehaviour {
	/// <summary>
	/// Base URL for the country folders. setCountryConfig appends
	/// "/&lt;Country&gt;/XML&lt;Country&gt;.txt" to it, so a trailing slash would give a double
	/// slash.
	/// </summary>
	public string serverPath;
	/// <summary>
	/// Set by setCountryConfig only when the name matches one of its cases.
	/// </summary>
	public TypeCountry country;
	public TypeCountry countryToTEST;
	public string[] countryIPsToTEST;
	/// <summary>
	/// Read by Init instead of the saved firstExecution preference; true forces getData.
	/// </summary>
	public bool firstExec;
	public string xml_path;
	public GameObject initialLoader;
	/// <summary>
	/// Prefab cloned by InitMenuLoading. The clone must have a child named TextDown with a Text
	/// component, because WaitForDownload writes progress into it.
	/// </summary>
	public GameObject pf_menuLoadingCountryData;
	public GameObject go_menuLoadingCountryData;
	
	/// <summary>
	/// Hold the seven country images. WaitForDownload fills them from downloads before saving and
	/// destroying them; checkData reloads them from the saved PNGs.
	/// </summary>
	public Texture2D menuwelcome1;
	public Texture2D menuwelcome2;
	public Texture2D menumain1;
	public Texture2D menumain2;
	public Texture2D ball;
	public Texture2D velocity_advertisement;
    public Texture2D freekick_advertisement;
	/// <summary>
	/// Set by checkData when any of the seven PNG files is missing from the persistent data path;
	/// Init only logs it.
	/// </summary>
	bool dontExist;
	
	/// <summary>
	/// Makes a legacy Network.Connect to a fixed address, logs the network player's external IP,
	/// local IP and port, then disconnects. It does not set the country.
	/// </summary>
	public void detectCountry(){
		Network.Connect("64.233.160.0");
		Debug.LogError("Network.player.externalIP: "+Network.player.externalIP);
		Debug.LogError("Network.player.ipAddress: "+Network.player.ipAddress);
		Debug.LogError("Network.player.port: "+Network.player.port);
		Network.Disconnect();
	}
	
	/// <summary>
	/// Asks the IP lookup service for the country of this device's public address. The XML reply
	/// reaches parseXML through WaitForRequest.
	/// </summary>
	public void getExtIP(){
		string URL = "http://www.ip-api.com/xml";
		
		WWW www = new WWW(URL);
		StartCoroutine(WaitForRequest(www));
	}
	
	/// <summary>
	/// Same flow as getExtIP, but looks up the given address instead of this device's own.
	/// </summary>
	public void getExtIPTEST(string ip){
		string URL = "http://www.ip-api.com/xml/"+ip;
		Debug.LogError("Trying to detect country of: "+URL);
		
		WWW www = new WWW(URL);
		StartCoroutine(WaitForRequest(www));
	}
	
	/// <summary>
	/// Logs the host name and every address DNS returns for it; the results only go to the log.
	/// </summary>
	public void localIP(){
        string myHost = System.Net.Dns.GetHostName();
        Debug.LogError("Local Machine's Host Name: " + myHost);
		
		IPHostEntry IPHost = Dns.GetHostEntry(myHost);
		IPAddress[] addr = IPHost.AddressList;
		
		for (int i = 0; i < addr.Length; i++) {
		   Debug.LogError("IP Address " + i + " " + addr[i].ToString());
		}
	}
	
	/// <summary>
	/// count must match a case exactly (same spelling and capitals); any other name leaves country
	/// unchanged and loads nothing.
	/// </summary>
	public void setCountryConfig(string count, string data){
		Debug.LogError("COUNTRY DETECTED: "+count);
		Debug.LogError("Data: "+data);
		string xml_string = string.Empty;
		// Each case sets the enum and builds the same path pattern. For example, "Peru" gives
		// serverPath + "/Peru/XMLPeru.txt".
		switch(count)
		{
			case "Argentina":
				country = TypeCountry.Argentina;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Bolivia":
				country = TypeCountry.Bolivia;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Brazil":
				country = TypeCountry.Brazil;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Chile":
				country = TypeCountry.Chile;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Colombia":
				country = TypeCountry.Colombia;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Ecuador":
				country = TypeCountry.Ecuador;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Guyana":
				country = TypeCountry.Guyana;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Paraguay":
				country = TypeCountry.Paraguay;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Peru":
				country = TypeCountry.Peru;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Suriname":
				country = TypeCountry.Suriname;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Uruguay":
				country = TypeCountry.Uruguay;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Venezuela":
				country = TypeCountry.Venezuela;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
			case "Spain":
				country = TypeCountry.Spain;
				xml_string = serverPath+"/"+count+"/XML"+count+".txt";
			break;
		}
		// An unknown name stops here, with nothing downloaded.
		if (xml_string == string.Empty) return;
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
		// downloaded text.
		xmlDoc.XmlResolver = null;
		
		WWW www = new WWW(xml_string);
		StartCoroutine(WaitForXML(www));
		// Wait until download has finished
		while (!www.isDone) { }
		string xml_countries = www.text;
		www.Dispose();
		Debug.LogError("xml_string: "+xml_string);
		Debug.LogError("xml_country_data: "+xml_countries);
		// Throws XmlException if the downloaded text is not well-formed XML.
		xmlDoc.LoadXml(xml_countries);
		// The XPath is relative to the document node, so it matches only a root element named
		// exactly like the country. The loop therefore runs once or not at all.
		XmlNodeList countryNode = xmlDoc.SelectNodes(count);
		Debug.LogError("Nodes found: "+countryNode.Count);
		foreach (XmlNode nx in countryNode)
		{
			// The node must have all seven child elements. For a missing one the indexer returns
			// null and reading InnerText throws.
			string menuwelcome1_ = nx["MENUWELCOME1"].InnerText;
			string menuwelcome2_ = nx["MENUWELCOME2"].InnerText;
			string menumain1_ = nx["MENUMAIN1"].InnerText;
			string menumain2_ = nx["MENUMAIN2"].InnerText;
			string ball_ = nx["BALL"].InnerText;
			string velocity_advertisement_ = nx["VELOCITY_ADVERTISEMENT"].InnerText;
			string freekick_advertisement_ = nx["FREEKICK_ADVERTISEMENT"].InnerText;
			
			WWW imageURL = new WWW(nx["MENUWELCOME1"].InnerText);
			// One coroutine downloads all seven images in sequence, starting from this URL.
			StartCoroutine(WaitForDownload(imageURL, menuwelcome1, nx));
		}
	}
	
	/// <summary>
	/// Downloads MENUWELCOME1, MENUWELCOME2, MENUMAIN1, MENUMAIN2, BALL, VELOCITY_ADVERTISEMENT and
	/// FREEKICK_ADVERTISEMENT, awaiting each before the next and writing "(n/7)" after each.
	/// go_menuLoadingCountryData must already exist (see InitMenuLoading), or the progress lookup
	/// throws.
	/// </summary>
	private IEnumerator WaitForDownload(WWW w, Texture2D tex, XmlNode nx){
		yield return w;
						// The texture is created at the downloaded size in ARGB32 without mipmaps,
						// and LoadImageIntoTexture fills it.
						menuwelcome1 = new Texture2D (w.texture.width, w.texture.height, TextureFormat.ARGB32, false);
						w.LoadImageIntoTexture (menuwelcome1);
						w.Dispose ();
		Transform auxTrans = go_menuLoadingCountryData.transform.FindChild("TextDown");
		auxTrans.gameObject.GetComponent<Text>().text = "(1/7)";
		
		
		WWW imageURL2 = new WWW(nx["MENUWELCOME2"].InnerText);
        yield return imageURL2;
						menuwelcome2 = new Texture2D (imageURL2.texture.width, imageURL2.texture.height, TextureFormat.ARGB32, false);
						imageURL2.LoadImageIntoTexture (menuwelcome2);
						imageURL2.Dispose ();
		auxTrans.gameObject.GetComponent<Text>().text = "(2/7)";
		
		imageURL2 = new WWW(nx["MENUMAIN1"].InnerText);
        yield return imageURL2;
						menumain1 = new Texture2D (imageURL2.texture.width, imageURL2.texture.height, TextureFormat.ARGB32, false);
						imageURL2.LoadImageIntoTexture (menumain1);
						imageURL2.Dispose ();
		auxTrans.gameObject.GetComponent<Text>().text = "(3/7)";
		
		imageURL2 = new WWW(nx["MENUMAIN2"].InnerText);
        yield return imageURL2;
						menumain2 = new Texture2D (imageURL2.texture.width, imageURL2.texture.height, TextureFormat.ARGB32, false);
						imageURL2.LoadImageIntoTexture (menumain2);
						imageURL2.Dispose ();
		auxTrans.gameObject.GetComponent<Text>().text = "(4/7)";
		
		imageURL2 = new WWW(nx["BALL"].InnerText);
        yield return imageURL2;
						ball = new Texture2D (imageURL2.texture.width, imageURL2.texture.height, TextureFormat.ARGB32, false);
						imageURL2.LoadImageIntoTexture (ball);
						imageURL2.Dispose ();
		auxTrans.gameObject.GetComponent<Text>().text = "(5/7)";
		
		imageURL2 = new WWW(nx["VELOCITY_ADVERTISEMENT"].InnerText);
        yield return imageURL2;
						velocity_advertisement = new Texture2D (imageURL2.texture.width, imageURL2.texture.height, TextureFormat.ARGB32, false);
						imageURL2.LoadImageIntoTexture (velocity_advertisement);
						imageURL2.Dispose ();
		auxTrans.gameObject.GetComponent<Text>().text = "(6/7)";
		
		imageURL2 = new WWW(nx["FREEKICK_ADVERTISEMENT"].InnerText);
        yield return imageURL2;
						freekick_advertisement = new Texture2D (imageURL2.texture.width, imageURL2.texture.height, TextureFormat.ARGB32, false);
						imageURL2.LoadImageIntoTexture (freekick_advertisement);
						imageURL2.Dispose ();
		auxTrans.gameObject.GetComponent<Text>().text = "(7/7)";
		// Once all seven are loaded, each is encoded to PNG under the persistent data path, using
		// the file name checkData later reads. Each texture is then destroyed to free its memory.
		byte[] byteImg = menuwelcome1.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath+"/menuwelcome1.png", byteImg);
		Destroy (menuwelcome1);
		
		byteImg = menuwelcome2.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath+"/menuwelcome2.png", byteImg);
		Destroy (menuwelcome2);
		
		byteImg = menumain1.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath+"/menumain1.png", byteImg);
		Destroy (menumain1);
		
		byteImg = menumain2.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath+"/menumain2.png", byteImg);
		Destroy (menumain2);
		
		byteImg = ball.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath+"/ball.png", byteImg);
		Destroy (ball);
		
		byteImg = velocity_advertisement.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath+"/velocity_advertisement.png", byteImg);
		Destroy (velocity_advertisement);
		
		byteImg = freekick_advertisement.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath+"/freekick_advertisement.png", byteImg);
		Destroy (freekick_advertisement);
	}
	
	/// <summary>
	/// Scans the lookup reply for a "country" element and passes the next CDATA node read after it
	/// to setCountryConfig. Plain text nodes are ignored, so a country value not wrapped in CDATA
	/// never triggers a load.
	/// </summary>
	public void parseXML(string xmlStr){
		bool once = false;
		using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlStr)))
		{
		    while (reader.Read())
		    {
       			// Arms the flag. It stays armed until a CDATA node is read, which may be inside a
       			// later element.
       			if (reader.NodeType == XmlNodeType.Element && reader.Name == "country")
					once = true;
		        switch (reader.NodeType) {
		        case XmlNodeType.Element:
		            break;
		        case XmlNodeType.Text:
		            break;
		        case XmlNodeType.Attribute:
		            break;
		        case XmlNodeType.Comment:
		            break;
		        case XmlNodeType.CDATA:
					if (once){
						// The whole reply is passed along, but setCountryConfig only logs it.
						setCountryConfig (reader.Value, xmlStr);
						once = false;
					}else{
						
					}
		            break;
		        case XmlNodeType.ProcessingInstruction:
		            break;
		        case XmlNodeType.XmlDeclaration:
		            break;
		        case XmlNodeType.EndElement:
		            break;
		        case XmlNodeType.EndEntity:
		            break;
		        }
		    }
		}
	}
	
	/// <summary>
	/// Only yields until the request finishes; setCountryConfig does the waiting and reading
	/// itself.
	/// </summary>
	private IEnumerator WaitForXML(WWW www){
		yield return www;
	}
	
	/// <summary>
	/// On success hands the body to parseXML, otherwise logs the error; the request is disposed in
	/// both cases.
	/// </summary>
	private IEnumerator WaitForRequest(WWW www){
		yield return www;
	
		// check for errors
		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.data);
			parseXML(www.data);
		} else {
			Debug.Log("WWW Error: "+ www.error);
		}
		www.Dispose();
	}
	
	/// <summary>
	/// Must run before WaitForDownload reports progress, since that reads the clone's TextDown
	/// child.
	/// </summary>
	public void InitMenuLoading(){
		go_menuLoadingCountryData = Instantiate(pf_menuLoadingCountryData, Vector3.zero, Quaternion.identity) as GameObject;
	}
	
	/// <summary>
	/// The saved flag defaults to 1 when never set, so a fresh install runs getData. Only Init's
	/// reload-from-disk branch writes it back as 0.
	/// </summary>
	public void Start(){
		int firstExecution = PlayerPrefs.GetInt("firstExecution", 1);
		
		if (firstExecution == 1){
			Debug.LogError("EXEC: First execution");
			getData();
		}else{
			Debug.LogError("EXEC: No-First execution");
		}
	}
	
	/// <summary>
	/// Loads each saved PNG. A 2x2 texture is created first, and LoadImage resizes it to the file's
	/// dimensions. A missing file leaves that field as it was and sets dontExist.
	/// </summary>
	public void checkData(){
		Debug.LogError("EXEC: No first execution, applying saved images to prefabs and scenes");
		string path = string.Empty;
		
		path = Application.persistentDataPath+"/menuwelcome1.png";
		if (File.Exists(path)){
			byte[] store = File.ReadAllBytes(path);
			menuwelcome1 = new Texture2D(2,2);
			menuwelcome1.LoadImage(store);
		}else{
			dontExist = true;
		}
		path = Application.persistentDataPath+"/menuwelcome2.png";
		if (File.Exists(path)){
			byte[] store = File.ReadAllBytes(path);
			menuwelcome2 = new Texture2D(2,2);
			menuwelcome2.LoadImage(store);
		}else{
			dontExist = true;
		}
		
		path = Application.persistentDataPath+"/menumain1.png";
		if (File.Exists(path)){
			byte[] store = File.ReadAllBytes(path);
			menumain1 = new Texture2D(2,2);
			menumain1.LoadImage(store);
		}else{
			dontExist = true;
		}
		path = Application.persistentDataPath+"/menumain2.png";
		if (File.Exists(path)){
			byte[] store = File.ReadAllBytes(path);
			menumain2 = new Texture2D(2,2);
			menumain2.LoadImage(store);
		}else{
			dontExist = true;
		}
		
		path = Application.persistentDataPath+"/ball.png";
		if (File.Exists(path)){
			byte[] store = File.ReadAllBytes(path);
			ball = new Texture2D(2,2);
			ball.LoadImage(store);
		}else{
			dontExist = true;
		}
		
		path = Application.persistentDataPath+"/velocity_advertisement.png";
		if (File.Exists(path)){
			byte[] store = File.ReadAllBytes(path);
			velocity_advertisement = new Texture2D(2,2);
			velocity_advertisement.LoadImage(store);
		}else{
			dontExist = true;
		}
		
		path = Application.persistentDataPath+"/freekick_advertisement.png";
		if (File.Exists(path)){
			byte[] store = File.ReadAllBytes(path);
			freekick_advertisement = new Texture2D(2,2);
			freekick_advertisement.LoadImage(store);
		}else{
			dontExist = true;
		}
	}
	
	/// <summary>
	/// firstExec true, or type 1, rebuilds the default tables through getData. Otherwise the saved
	/// images are reloaded and the saved first-run flag is cleared, so Start skips getData on later
	/// launches.
	/// </summary>
	public void Init(int type){
		int firstExecution;

        if (firstExec)
            firstExecution = 1;
        else
            firstExecution = 0;
		
		if (firstExecution == 1){
			Debug.LogError("EXEC: First execution");
			getData();
		}else if (type == 1){
			Debug.LogError("EXEC: Reload execution");
			getData();
		}else{
			checkData();
			
			if (dontExist){
				Debug.LogError("Checking images: need to re-load some textures");
			}else{
				Debug.LogError("Checking images OK");
			}
		
			PlayerPrefs.SetInt("firstExecution", 0);
		}
	}
	
	/// <summary>
	/// Writes default top-ten tables for six games. Each table gets ten scores from a formula and
	/// initials from list_iso, with "???" for unnamed ranks. Each of the 26 initials is used once:
	/// 0-4 Sharpshooter, 5-9 Velocity, 10-13 Freekick, 14-17 Goalkeeper, 18-21 Powershooter, 22-25
	/// Skill.
	/// </summary>
	public void getData(){
		// Initials used for the default rankings
		string[] list_iso = new string[] {
			"MPR",
			"RPR",
			"JPA",
			
			"JJV",
			"JAG",
			"JAC",

			"DUD",
			"MON",
			"JMP",
			"LCK",
			"DPC",
		
			"GAB",
			"JUL",
			"EDU",
			"MOS",
			"REY",
			"JGR",
			
			"ASF",
			"MCE",
			"PAR",
			"PLD",
			"NZO",
			"AJM",
		
			"MAV",
			"FDR",
			"RGD"
		};
		
		// -----------------------------------------------
		//	VELOCITY HIGHSCORES
		// -----------------------------------------------
		Transform name_input_tf = transform.FindChild("ClassicNameInput_Velocity");
		int []velo_scores = new int[10];
		int velo_base_score = 128;
		String []velo_names = new String[10];
		for (int i=0;i< velo_scores.Length;i++)
		{
			
			// Integer division gives a falling ladder: 128, 64, 42, 32, 25, 21, 18, 16, 14, 12.
			velo_scores[i] = velo_base_score / (i+1);

			// TOP 1
			if (i == 0) {
				velo_names[i] = list_iso[5]; 
			}
			// TOP 2
			else if (i == 1) {
				velo_names[i] = list_iso[6]; 
			}
			// TOP 3
			else if (i == 2) {
				velo_names[i] = list_iso[7]; 
			}
			// TOP 4
			else if (i == 3) {
				velo_names[i] = list_iso[8]; 
			}
			// TOP 5
			else if (i == 4) {
				velo_names[i] = list_iso[9]; 
			}
			else {
				velo_names[i] = "???";
			}
				
		}
		// The child found above must carry these components. FindChild returns null for a missing
		// child, and the GetComponent call then throws.
		name_input_tf.GetComponent<Generic_SceneStats>().SetRankedScores(10);// all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_SceneStats>().SetGameName("Velocity");  // all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_ScoreOperations>().InitializePlayerPrefs(velo_scores, velo_names);  // dummy,all same,whatever



		// -----------------------------------------------
		//	FREEKICK HIGHSCORES
		// -----------------------------------------------
		name_input_tf = transform.FindChild("ClassicNameInput_Freekick");
		int []freekick_scores = new int[10];
		int freekick_base_score = 55;
		String []freekick_names = new String[10];
		for (int i=0;i< freekick_scores.Length;i++)
		{
			
			// Gives 55, 27, 18, 13, 11, 9, 7, 6, 6, 5, so ranks 8 and 9 tie at 6.
			freekick_scores[i] = freekick_base_score / (i+1);

			// TOP 1
			if (i==0){
				freekick_names[i] = list_iso[10];
			}
			// TOP 2
			else if (i==1){
				freekick_names[i] = list_iso[11];
			}
			// TOP 3
			else if (i==2){
				freekick_names[i] = list_iso[12];
			}
			// TOP 4
			else if (i==3){
				freekick_names[i] = list_iso[13];
			}
			else {
				freekick_names[i] = "???";
			}
				
		}
		name_input_tf.GetComponent<Generic_SceneStats>().SetRankedScores(10);// all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_SceneStats>().SetGameName("Freekick");  // all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_ScoreOperations>().InitializePlayerPrefs(freekick_scores, freekick_names);  // dummy,all same,whatever




		// -----------------------------------------------
		//	GOALKEEPER HIGHSCORES
		// -----------------------------------------------
		name_input_tf = transform.FindChild("ClassicNameInput_Goalkeeper");
		int []goalkeeper_scores = new int[10];
		int goalkeeper_base_score = 850;
		String []goalkeeper_names = new String[10];
		for (int i=0;i< goalkeeper_scores.Length;i++)
		{
			
			// Gives 850, 425, 283, 212, 170, 141, 121, 106, 94, 85.
			goalkeeper_scores[i] = goalkeeper_base_score / (i+1);

			// TOP 1
			if (i==0){
				goalkeeper_names[i] = list_iso[14];
			}
			// TOP 2
			else if (i==1){
				goalkeeper_names[i] = list_iso[15];
			}
			// TOP 3
			else if (i==2){
				goalkeeper_names[i] = list_iso[16];
			}
			// TOP 4
			else if (i==3){
				goalkeeper_names[i] = list_iso[17];
			}
			else {
				goalkeeper_names[i] = "???";
			}
				
		}
		name_input_tf.GetComponent<Generic_SceneStats>().SetRankedScores(10);// all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_SceneStats>().SetGameName("Goalkeeper");  // all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_ScoreOperations>().InitializePlayerPrefs(goalkeeper_scores, goalkeeper_names);  // dummy,all same,whatever



		// -----------------------------------------------
		//	POWERSHOOTER HIGHSCORES
		// -----------------------------------------------
		name_input_tf = transform.FindChild("ClassicNameInput_Powershooter");
		int []powershooter_scores = new int[10];
		int powershooter_base_score = 20;
		String []powershooter_names = new String[10];
		for (int i=0;i< powershooter_scores.Length;i++)
		{
			
			// Unlike the other tables, this ladder rises: 20, 23, 26, up to 47. Rank 1 therefore
			// holds the lowest score.
			powershooter_scores[i] = powershooter_base_score + (i*3);

			// TOP 1
			if (i==0){
				powershooter_names[i] = list_iso[18];
			}
			// TOP 2
			else if (i==1){
				powershooter_names[i] = list_iso[19];
			}
			// TOP 3
			else if (i==2){
				powershooter_names[i] = list_iso[20];
			}
			// TOP 4
			else if (i==3){
				powershooter_names[i] = list_iso[21];
			}
			else {
				powershooter_names[i] = "???";
			}
				
		}
		name_input_tf.GetComponent<Generic_SceneStats>().SetRankedScores(10);// all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_SceneStats>().SetGameName("Powershooter");  // all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_ScoreOperations>().InitializePlayerPrefs(powershooter_scores, powershooter_names);  // dummy,all same,whatever





		// -----------------------------------------------
		//	SKILL HIGHSCORES
		// -----------------------------------------------
		name_input_tf = transform.FindChild("ClassicNameInput_Skill");
		int []skill_scores = new int[10];
		int skill_base_score = 225;
		String []skill_names = new String[10];
		for (int i=0;i< skill_scores.Length;i++)
		{
			
			// Gives 225, 112, 75, 56, 45, 37, 32, 28, 25, 22.
			skill_scores[i] = skill_base_score / (i+1);

			// TOP 1
			if (i==0){
				skill_names[i] = list_iso[22];
			}
			// TOP 2
			else if (i==1){
				skill_names[i] = list_iso[23];
			}
			// TOP 3
			else if (i==2){
				skill_names[i] = list_iso[24];
			}
			// TOP 4
			else if (i==3){
				skill_names[i] = list_iso[25];
			}
			else {
				skill_names[i] = "???";
			}
				
		}
		name_input_tf.GetComponent<Generic_SceneStats>().SetRankedScores(10);// all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_SceneStats>().SetGameName("Skill");  // all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_ScoreOperations>().InitializePlayerPrefs(skill_scores, skill_names);  // dummy,all same,whatever





		// -----------------------------------------------
		//	SHARPSHOOTER HIGHSCORES
		// -----------------------------------------------
		name_input_tf = transform.FindChild("ClassicNameInput_Sharpshooter");
		int []sharpshooter_scores = new int[10];
		int sharpshooter_base_score = 450;
		String []sharpshooter_names = new String[10];
		for (int i=0;i< sharpshooter_scores.Length;i++)
		{
			
			// Gives 450, 225, 150, 112, 90, 75, 64, 56, 50, 45. Alongside Velocity, this is the
			// only table that names five ranks.
			sharpshooter_scores[i] = sharpshooter_base_score / (i+1);

			// TOP 1
			if (i==0){
				sharpshooter_names[i] = list_iso[0];
			}
			// TOP 2
			else if (i==1){
				sharpshooter_names[i] = list_iso[1];
			}
			// TOP 3
			else if (i==2){
				sharpshooter_names[i] = list_iso[2];
			}
			// TOP 4
			else if (i==3){
				sharpshooter_names[i] = list_iso[3];
			}
			// TOP 5
			else if (i==4){
				sharpshooter_names[i] = list_iso[4];
			}
			else {
				sharpshooter_names[i] = "???";
			}
				
		}
		name_input_tf.GetComponent<Generic_SceneStats>().SetRankedScores(10);// all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_SceneStats>().SetGameName("Sharpshooter");  // all dummy,all same,whatever
		name_input_tf.GetComponent<Generic_ScoreOperations>().InitializePlayerPrefs(sharpshooter_scores, sharpshooter_names);  // dummy,all same,whatever
	}

}
