/*
 * Runs a game's main menu: Start restores settings from PlayerPrefs, creates a six-digit ID once,
 * then downloads patch notes and then a version string, and opens the menu only when that string
 * equals the version field. Update writes the graphics preset, mod toggle and name back to
 * PlayerPrefs every frame and applies the quality level. OnGUI draws the controls that change
 * those fields, start single player, connect, or host through Unity's legacy Network API. NewGame
 * rebuilds the save keys. Network callbacks count players in pls and load the map on every peer
 * through the star RPC once the count reaches maxplayers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loginccam : MonoBehaviour {
	
	/// <summary>
	/// Raw contents of the server text fields; port stays a string and is parsed only when Connect
	/// or Host is clicked.
	/// </summary>
	public string ip;
	public string port;
	public string nom;
	
	public GUISkin custsk;
	
	/// <summary>
	/// Kept as text from its field; Host accepts it only if it parses to a positive int, so the
	/// default "Max Players" blocks hosting until it is edited.
	/// </summary>
	public string maxplayers;
	/// <summary>
	/// Player count including the host: it starts at 1, the connect and disconnect callbacks move
	/// it, and Cancel resets it.
	/// </summary>
	public int pls;
	public string password;
	
	/// <summary>
	/// Never assigned in this class; Start compares it with the downloaded text as plain strings,
	/// so any difference, even whitespace, marks the game outdated.
	/// </summary>
	public string version;
	/// <summary>
	/// Gates the whole main menu in OnGUI; it becomes true only after the version matches and the
	/// tutorial question is settled.
	/// </summary>
	public bool canplay;
	
	public WWW  patch;
	public WWW  www;
	public bool usemod;
	
	/// <summary>
	/// One of six preset names; Update maps each name to quality level 0 to 5.
	/// </summary>
	public string graph;
	/// <summary>
	/// Shows the tutorial prompt in OnGUI. It is set only when the version matches and
	/// "hasdonetuto" is absent.
	/// </summary>
	public bool cantuto;
	
	public virtual IEnumerator Start()
	{
		// Back in the menu the tutorial is over.
		BANK.inT=false;
		// Startup default; it is overwritten below if "modtoggle" was stored.
		usemod=true;
		//If player isn't connected :
		pls=1;
		
		nom="Your Name"; //Default player name
		ip="IP"; //Default IP adress
		port="25565"; //Default port
		maxplayers="Max Players"; //Default max players
		password="Password"; //Default password
		//------------
		
		//Load name from cache (the default name stays when none is stored) :
		nom=PlayerPrefs.GetString("Name",nom);
		
		// The digit ID is made only once and is kept across new games.
		if (!PlayerPrefs.HasKey("uin"))
		{
			//Create a random 6 digit name (unique ID)
			string t = ""; 
			var possible = "0123456789";
			// Random.Range with ints excludes its maximum, so each draw is an index 0 to 9. The
			// result is text such as "047215", so leading zeros are kept.
			for (int i=0;i<6;i++)
			t+=possible[Random.Range(0,possible.Length)];
			PlayerPrefs.SetString("uin",t);
		}
		
		// A stored preset wins; otherwise Medium, which Update turns into level 3.
		if (PlayerPrefs.HasKey("quality")){ graph=PlayerPrefs.GetString("quality"); } else {graph="Medium";}
		
      if (PlayerPrefs.HasKey("face"))
      {
         BANK.faceurl=PlayerPrefs.GetString("face");
      }

		if (PlayerPrefs.HasKey("modtoggle"))
      {
         if (PlayerPrefs.GetInt("modtoggle")==0)
         {
            usemod=false;
         }
         else
         {
            usemod=true;
         }


      }
		
		// Each yield suspends the coroutine until that download completes, so the version check
		// below always runs after both requests.
		patch=new WWW ("patchnotes.example");
		yield return patch;
		
		www=new WWW ("version.example");
		yield return www;
		
		// An exact string comparison; on mismatch canplay stays false and OnGUI shows only the
		// update button.
		if (version!=www.text)
		{
			((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Your game version is outdated",9999999999,4);
			canplay=false;
		}
		else
		{
			((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Your game is up to date ("+www.text+")",9,4);
			
			// NewGame runs here, before the tutorial prompt. It keeps "uin" and "face"; "Name",
			// "quality" and "modtoggle" survive because Update writes them again every frame.
			if (!PlayerPrefs.HasKey("hasdonetuto")){cantuto=true;NewGame();} else{canplay=true;}
		}
	}

	public virtual void Update()
	{
	// Rewriting these keys every frame is what restores them after NewGame's DeleteAll.
	PlayerPrefs.SetString("quality",graph);
	// Separate ifs, not a chain; only one name can match. For example, "High" sets level 4, and an
	// unknown name leaves the level unchanged.
	if (graph=="Toaster"){QualitySettings.SetQualityLevel(0);}
	if (graph=="Very Low"){QualitySettings.SetQualityLevel(1);}
	if (graph=="Low"){QualitySettings.SetQualityLevel(2);}
	if (graph=="Medium"){QualitySettings.SetQualityLevel(3);}
	if (graph=="High"){QualitySettings.SetQualityLevel(4);}
	if (graph=="Epic"){QualitySettings.SetQualityLevel(5);}
		
	if (usemod){PlayerPrefs.SetInt("modtoggle",1);} else {PlayerPrefs.SetInt("modtoggle",0);}
		
	// Turns this object 5 degrees per second about its Y axis, independent of frame rate.
	transform.Rotate(0,5*Time.deltaTime,0);
		
	PlayerPrefs.SetString("Name",nom);
		
	if (Network.isServer)
	{
		// Host accepts a max of 1, so such a server starts and is then disconnected on the next
		// Update, with a message pointing to single player.
		if (maxplayers=="1")
		{
			Network.Disconnect();
			((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Please, if you got no friend, use the singleplayer mode",8,4);
		}
	}
	// Mirrors the checkbox into BANK every frame.
	BANK.loadmod=usemod;
	}
	public virtual void NewGame()
	{
		// This wipes every stored key, not just the save slots, then puts back the ID, the face
		// and the tutorial answer, which belong to the player and not to the save.
		string uin=PlayerPrefs.GetString("uin"), face=PlayerPrefs.GetString("face");
		bool tuto=PlayerPrefs.HasKey("hasdonetuto");
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("uin",uin);
		PlayerPrefs.SetString("face",face);
		if (tuto) PlayerPrefs.SetInt("hasdonetuto",420);
		
		// String slots 41 to 44, 51 to 54, 1 to 33 and 60 to 79 all get "Empty": 61 keys in total.
		PlayerPrefs.SetString("41","Empty");
		PlayerPrefs.SetString("42","Empty");
		PlayerPrefs.SetString("43","Empty");
		PlayerPrefs.SetString("44","Empty");
		PlayerPrefs.SetString("51","Empty");
		PlayerPrefs.SetString("52","Empty");
		PlayerPrefs.SetString("53","Empty");
		PlayerPrefs.SetString("54","Empty");
		
		for (int a=1;a<=33;a++)
		{
			string Item=null;
			Item="Empty";
			PlayerPrefs.SetString(""+a,Item);
		}
		
		for (int a=60;a<=79;a++)
		{
			string Item=null;
			Item="Empty";
			PlayerPrefs.SetString(""+a,Item);
		}
		
		// A fresh character: attributes at 0, level 1, 0 experience, and hp and mp both at their
		// maximum of 100.
		PlayerPrefs.SetInt("con",0);
		PlayerPrefs.SetInt("dex",0);
		PlayerPrefs.SetInt("str",0);
		PlayerPrefs.SetInt("inte",0);
		
		PlayerPrefs.SetInt("lvl",1);
		PlayerPrefs.SetInt("exp",0);
		PlayerPrefs.SetInt("arm",0);
		PlayerPrefs.SetFloat("mult",1);
		PlayerPrefs.SetFloat("spe",1.5f);
		PlayerPrefs.SetInt("hp",100);
		PlayerPrefs.SetInt("mhp",100);
		PlayerPrefs.SetInt("mp",100);
		PlayerPrefs.SetInt("mmp",100);
		
		// Starting position (7, -17, 12). Connect and Host test "posx" alone to decide whether a
		// save exists.
		PlayerPrefs.SetFloat("posx",7);
		PlayerPrefs.SetFloat("posy",-17);
		PlayerPrefs.SetFloat("posz",12);
		
		PlayerPrefs.SetInt("currQ",0);
		PlayerPrefs.SetInt("q2deer",0);
		PlayerPrefs.SetInt("q3bandits",0);
		PlayerPrefs.SetInt("q5spider",0);
		PlayerPrefs.SetInt("q6zombie",0);
		
		PlayerPrefs.SetString("q1","False");
		PlayerPrefs.SetString("q2","False");
		PlayerPrefs.SetString("q3","False");
		PlayerPrefs.SetString("q4","False");
		
		PlayerPrefs.SetInt("aq",0);
		// Counters "0A" to "14A"; "6A" to "8A" are stored as floats and the others as ints.
		PlayerPrefs.SetInt("1A",0);
		PlayerPrefs.SetInt("2A",0);
		PlayerPrefs.SetInt("3A",0);
		PlayerPrefs.SetInt("4A",0);
		PlayerPrefs.SetInt("5A",0);
		PlayerPrefs.SetFloat("6A",0);
		PlayerPrefs.SetFloat("7A",0);
		PlayerPrefs.SetFloat("8A",0);
		PlayerPrefs.SetInt("9A",0);
		PlayerPrefs.SetInt("10A",0);
		PlayerPrefs.SetInt("11A",0);
		PlayerPrefs.SetInt("12A",0);
		PlayerPrefs.SetInt("13A",0);
		PlayerPrefs.SetInt("14A",0);
		PlayerPrefs.SetInt("0A",0);
		// Fifteen groups, n from 1 to 15, of keys i{n}i, i{n}p, i{n}s, c{n}a and c{n}o, each reset
		// to an empty string or 0.
		PlayerPrefs.SetString("i1i",string.Empty);
		PlayerPrefs.SetInt("i1p",0);
		PlayerPrefs.SetString("i1s",string.Empty);
		PlayerPrefs.SetInt("c1a",0);
		PlayerPrefs.SetString("c1o",string.Empty);
		PlayerPrefs.SetString("i2i",string.Empty);
		PlayerPrefs.SetInt("i2p",0);
		PlayerPrefs.SetString("i2s",string.Empty);
		PlayerPrefs.SetInt("c2a",0);
		PlayerPrefs.SetString("c2o",string.Empty);
		PlayerPrefs.SetString("i3i",string.Empty);
		PlayerPrefs.SetInt("i3p",0);
		PlayerPrefs.SetString("i3s",string.Empty);
		PlayerPrefs.SetInt("c3a",0);
		PlayerPrefs.SetString("c3o",string.Empty);
		PlayerPrefs.SetString("i4i",string.Empty);
		PlayerPrefs.SetInt("i4p",0);
		PlayerPrefs.SetString("i4s",string.Empty);
		PlayerPrefs.SetInt("c4a",0);
		PlayerPrefs.SetString("c4o",string.Empty);
		PlayerPrefs.SetString("i5i",string.Empty);
		PlayerPrefs.SetInt("i5p",0);
		PlayerPrefs.SetString("i5s",string.Empty);
		PlayerPrefs.SetInt("c5a",0);
		PlayerPrefs.SetString("c5o",string.Empty);
		PlayerPrefs.SetString("i6i",string.Empty);
		PlayerPrefs.SetInt("i6p",0);
		PlayerPrefs.SetString("i6s",string.Empty);
		PlayerPrefs.SetInt("c6a",0);
		PlayerPrefs.SetString("c6o",string.Empty);
		PlayerPrefs.SetString("i7i",string.Empty);
		PlayerPrefs.SetInt("i7p",0);
		PlayerPrefs.SetString("i7s",string.Empty);
		PlayerPrefs.SetInt("c7a",0);
		PlayerPrefs.SetString("c7o",string.Empty);
		PlayerPrefs.SetString("i8i",string.Empty);
		PlayerPrefs.SetInt("i8p",0);
		PlayerPrefs.SetString("i8s",string.Empty);
		PlayerPrefs.SetInt("c8a",0);
		PlayerPrefs.SetString("c8o",string.Empty);
		PlayerPrefs.SetString("i9i",string.Empty);
		PlayerPrefs.SetInt("i9p",0);
		PlayerPrefs.SetString("i9s",string.Empty);
		PlayerPrefs.SetInt("c9a",0);
		PlayerPrefs.SetString("c9o",string.Empty);
		PlayerPrefs.SetString("i10i",string.Empty);
		PlayerPrefs.SetInt("i10p",0);
		PlayerPrefs.SetString("i10s",string.Empty);
		PlayerPrefs.SetInt("c10a",0);
		PlayerPrefs.SetString("c10o",string.Empty);
		PlayerPrefs.SetString("i11i",string.Empty);
		PlayerPrefs.SetInt("i11p",0);
		PlayerPrefs.SetString("i11s",string.Empty);
		PlayerPrefs.SetInt("c11a",0);
		PlayerPrefs.SetString("c11o",string.Empty);
		PlayerPrefs.SetString("i12i",string.Empty);
		PlayerPrefs.SetInt("i12p",0);
		PlayerPrefs.SetString("i12s",string.Empty);
		PlayerPrefs.SetInt("c12a",0);
		PlayerPrefs.SetString("c12o",string.Empty);
		PlayerPrefs.SetString("i13i",string.Empty);
		PlayerPrefs.SetInt("i13p",0);
		PlayerPrefs.SetString("i13s",string.Empty);
		PlayerPrefs.SetInt("c13a",0);
		PlayerPrefs.SetString("c13o",string.Empty);
		PlayerPrefs.SetString("i14i",string.Empty);
		PlayerPrefs.SetInt("i14p",0);
		PlayerPrefs.SetString("i14s",string.Empty);
		PlayerPrefs.SetInt("c14a",0);
		PlayerPrefs.SetString("c14o",string.Empty);
		PlayerPrefs.SetString("i15i",string.Empty);
		PlayerPrefs.SetInt("i15p",0);
		PlayerPrefs.SetString("i15s",string.Empty);
		PlayerPrefs.SetInt("c15a",0);
		PlayerPrefs.SetString("c15o",string.Empty);
		
		// Called last, after every key above has been written.
		propsload.SaveAll();
	}
	
	public virtual void OnConnectedToServer()
	{
		((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Waiting for server...",1000000,4);
	}
	public virtual void OnDisconnectedFromServer()
	{
	// The message appears only if Network.isClient is still true when the callback runs.
	if (Network.isClient){
		((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Connection lost",8,4);
			}
	}
	public virtual void OnFailedToConnect(NetworkConnectionError error)
	{
		((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Couldn't connect: "+error,8,4);
	}
	public virtual void OnPlayerConnected()
	{
		// For example, with maxplayers "3": the host counts 1, and after two joins pls is 3, so
		// star runs on all peers and each loads TestMap_1. int.Parse throws if the field is not a
		// number.
		pls++;
		if (pls==int.Parse(maxplayers)){networkView.RPC("star",RPCMode.All);}
		((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Waiting for players : "+pls+" / "+maxplayers,100000,4);
	}
	public virtual void OnPlayerDisconnected()
	{
		// Only updates the count shown; a player leaving never cancels a load that has already
		// been sent.
		pls--;
		((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Waiting for players : "+pls+" / "+maxplayers,100000,4);
	}
	public virtual void OnGUI()
	{
		// Each click moves one preset up and wraps from Epic to Toaster; a name outside the six is
		// never advanced.
		if (GUI.Button(new Rect(10,Screen.height-70,150,30),"Graphics: "+graph))
		{
			//change graphics buttons
			if (graph=="Toaster"){graph="Very Low";}
			else if (graph=="Very Low"){graph="Low";}
			else if (graph=="Low"){graph="Medium";}
			else if (graph=="Medium"){graph="High";}
			else if (graph=="High"){graph="Epic";}
			else if (graph=="Epic"){graph="Toaster";}
			//You can put more graphical presets
		}
		
		
		if (cantuto)
		{
			
			GUI.Box(new Rect(Screen.width/2-150,Screen.height/2,300,100),"Play tutorial");
			
			GUI.color=Color.green;
			
			// Both answers write "hasdonetuto", so Start skips the prompt next time. Yes also
			// loads the tutorial scene, and No opens the menu in place.
			if (GUI.Button(new Rect(Screen.width/2-150,Screen.height/2+20,150,80),"Yes (recommended)"))
			{
				PlayerPrefs.SetInt("hasdonetuto",420);
			Application.LoadLevel("tutoriel");
			}
			
			GUI.color=Color.red;
			
			if (GUI.Button(new Rect(Screen.width/2,Screen.height/2+20,150,80),"No, dont ask again"))
			{
			PlayerPrefs.SetInt("hasdonetuto",420);
			cantuto=false;
			canplay=true;
			}
		}
		
		
		
		
		GUI.color=Color.white;
		//World patch notes, once both downloads are done (www is made after patch is done)
		if (www!=null && www.isDone){
		// Box height is (length/28, integer division) × 20 + 35, clamped to 350. For example, 100
		// characters gives 3 × 20 + 35 = 95, and 600 characters gives 455, clamped to 350.
		GUI.Box(new Rect(Screen.width*0.7f,Screen.height/1.7f-200,200,Mathf.Clamp(Mathf.Round(patch.text.Length/28)*20+35,0,350)),"New in patch "+www.text);
		GUI.Label(new Rect(Screen.width*0.7f+3,Screen.height/1.7f-170,200,330),patch.text);
		}
		
		// Bound straight to usemod; Update persists the change and passes it to BANK.
		usemod=GUI.Toggle(new Rect(10,Screen.height-30,100,20),usemod,"Use Mods?");
		
		//Set styles for debug menu
		if (custsk)
			GUI.skin=custsk;
		//If game version if up to date...
		if (canplay)
		{
		//Change face for SinglePlayer
		if (!BANK.isConnected())
			if (GUI.Button(new Rect(Screen.width*0.2f-100,Screen.height*0.5f+25,200,30),"Change Face"))
			Application.LoadLevel("face");
		
		
		//Set buttons colors
		GUI.color=Color.yellow;
		
		//If not connected, we can show SinglePlayer button
		if (!BANK.isConnected())
			if (GUI.Button(new Rect(Screen.width*0.2f-100,Screen.height*0.5f-25,250,50),"SinglePlayer"))
			if (canplay)
			{
			// With no save, this click only creates one through NewGame; the map loads on a later
			// click once "posx" exists.
			if (!PlayerPrefs.HasKey("posx")){NewGame();}
			else {Application.LoadLevel("TestMap_1");}
			}
		
		
		//Set Player Name in the text box at 20% of the width screen
		nom=GUI.TextField(new Rect(Screen.width*0.2f-100,Screen.height*0.3f,200,20),nom,20);
		
		//change colors
		GUI.color=Color.red;
		
		//Save reset button
		if (GUI.Button(new Rect(Screen.width*0.2f-100,Screen.height*0.3f+20,200,30),"Reset Save"))
		if (canplay){
		if (!PlayerPrefs.HasKey("posx")){NewGame();} else {NewGame();}
		
		}
		
		//Set new colors
		GUI.color=Color.cyan;
		if (!BANK.isConnected()){
		//Text boxes for the server
		ip=GUI.TextField(new Rect(Screen.width*0.5f-100,Screen.height*0.5f-120,200,25),ip,16);
		port=GUI.TextField(new Rect(Screen.width*0.5f-100,Screen.height*0.5f-100,100,25),port,5);
		maxplayers=GUI.TextField(new Rect(Screen.width*0.5f,Screen.height*0.5f-100,100,25),maxplayers,10);
		password=GUI.TextField(new Rect(Screen.width*0.5f-100,Screen.height*0.5f-80,200,25),password,16);
		}
		
		
		//If not connected, we can show connect button
		if (!BANK.isConnected())
			if (GUI.Button(new Rect(Screen.width*0.5f-100,Screen.height*0.5f-55,200,30),"Connect"))
			if (canplay)
			{
				// A save is created before joining, so the game has position and stat keys to
				// read.
				if (!PlayerPrefs.HasKey("posx")){NewGame();}
				int intPort=0;
				// A non-numeric port gets a message instead of a connection. An empty password or
				// the unchanged default connects without one.
				if (!int.TryParse(port, out intPort))
				((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Please, set the port option properly",8,4);
				else if (password==string.Empty||password=="Password")
				Network.Connect(ip,int.Parse(port));
				else Network.Connect(ip,int.Parse(port),password);
			}
		
		
		
		//The Host button is not shown when already hosting
		if (!Network.isServer){
		if (GUI.Button(new Rect(Screen.width*0.5f-100,Screen.height*0.5f-25,200,30),"Host"))
			if (canplay)
		{
				if (!PlayerPrefs.HasKey("posx")){NewGame();}
				int intVal=0;
				int intVal2=0;
				// Both fields must parse and be positive before any server starts; for example,
				// port "0" or max "abc" goes to the error branch.
				if (int.TryParse(maxplayers, out intVal) && int.TryParse(port, out intVal2) && intVal>0 && intVal2 >0)
				{
					if (password==string.Empty||password=="Password")
					{
					// Cleared explicitly so a password set for an earlier server does not stay in
					// force.
					Network.incomingPassword=string.Empty;
					Network.InitializeServer(int.Parse(maxplayers),int.Parse(port));
					}
					else
					{
					Network.incomingPassword=password;
					Network.InitializeServer(int.Parse(maxplayers),int.Parse(port));
					}
					((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Waiting for players : "+pls+" / "+maxplayers,10000,4);
					// The lag warning replaces the waiting message when the started server allows
					// more than 5 players.
					if (intVal>5) ((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Waiting for players : "+pls+" / "+maxplayers+" (many players, expect lag...)",10000,4);
				}
				else
					((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Please, set the max player and the port option properly",8,4);
		}
		}
		else
		//else show cancel button
		{
			// Shown instead of Host while this instance is a server. Resetting pls makes the next
			// hosting start counting at 1.
			if (GUI.Button(new Rect(Screen.width*0.5f-100,Screen.height*0.5f-25,200,30),"Cancel"))
			{
				Network.Disconnect();
				pls=1;
				((SP_MP_DescText)GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("Server shutdowned",5,4);
			}
		}
		
		
		//exit button
		GUI.color=Color.red;
		if (GUI.Button(new Rect(Screen.width*0.5f-100,Screen.height*0.7f,200,40),"Quit"))
			Application.Quit();
		
		// Shows the "rond" object and spins it about Z while BANK reports a connection, and hides
		// it otherwise. OnGUI can run several times per frame, and each call adds rotation.
		if (BANK.isConnected()){
		GameObject.Find("rond").renderer.enabled=true;
		GameObject.Find("rond").transform.Rotate(0,0,300*Time.deltaTime);
		}
		else
			GameObject.Find("rond").renderer.enabled=false;
		}
		else
		//if game is outdated
		if (GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText)).guiText.text=="Your game version is outdated")
		{
			//we just show the new version button
		if (GUI.Button(new Rect(Screen.width/2-200,Screen.height/2-100,400,200),"Get New Version ("+www.text+")"))
		{
		// Opens the download page, then closes the game.
		Application.OpenURL("http://downloads.example");
		Application.Quit();
		}
		}
	}
	
	/// <summary>
	/// The attribute lets OnPlayerConnected call this method on every peer through networkView.RPC.
	/// </summary>
	[RPC]
	public virtual void star()
	{
		Application.LoadLevel("TestMap_1");
	}
	
	/// <summary>
	/// Empty; it does nothing when called.
	/// </summary>
	public virtual void Main()
	{
	}
	
}
