/*
 * Shows floating health, mana, name and level over other players in a network game. Start turns
 * the script off on the local player's own object and when no session exists. Update copies the
 * stats from the PlayerCore on the same object each frame, and OnGUI draws them at that player's
 * screen position.
 */
using UnityEngine;

//This script is to display hp bars on Multiplayer clients.
[System.Serializable]
public class guihpbar : MonoBehaviour {
	public float hp;
	public float mp;
	public int mhp;
	public int mmp;
	public string nom;
	public int lvl;
	// Use this for initialization
	public virtual void Start () {
		// A disabled script gets no Update or OnGUI calls, so the local player never sees a bar
		// over its own body.
		if(networkView.isMine || (!Network.isClient && !Network.isServer)){enabled = false;}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		hp = ((PlayerCore)GetComponent(typeof(PlayerCore))).health;
		mp = ((PlayerCore)GetComponent(typeof(PlayerCore))).mana;
		mmp = ((PlayerCore)GetComponent(typeof(PlayerCore))).maxMana;
		mhp = ((PlayerCore)GetComponent(typeof(PlayerCore))).maxHealth;
		nom = ((PlayerCore)GetComponent(typeof(PlayerCore))).nom;
		lvl = ((PlayerCore)GetComponent(typeof(PlayerCore))).lvlsh;
		
		
		
	}
	
	public virtual void OnDisconnectedFromServer(){
	
		// On a client that lost the server, remote player copies are removed and a message is
		// shown.
		if(!networkView.isMine && Network.isClient){
		Destroy(gameObject);
		BANK.barreobj.Message("Connection lost. Back to singleplayer",Color.yellow);}
	}
	public virtual void OnGUI(){
	if(Network.isClient || Network.isServer){
	// Drawing is skipped while the local player has the inventory, equipment, crafting or NPC
	// panel open, or when the body is off screen. The named child chain must exist, or Find
	// returns null and the renderer lookup fails.
	if(!networkView.isMine && !(((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inInv) && !(((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inEqu) && !(((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inCraft) && !(((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inNPC) && transform.Find("Graph2").Find("Graph").Find("GraphicParts").Find("Body").renderer.isVisible){
	
	Vector3 screenPos = BANK.camer.WorldToScreenPoint(transform.position);
	// WorldToScreenPoint counts y up from the bottom, but GUI counts down from the top. With a
	// screen height of 600, a y of 450 becomes 150.
	screenPos.y = Screen.height - screenPos.y;
	GUI.color = Color.red;
	GUI.Box(new Rect(screenPos.x, screenPos.y, 150, 20), hp + " / " + mhp + " Health");
	GUI.color = Color.blue;
	GUI.Box(new Rect(screenPos.x, screenPos.y + 25, 150, 20), mp + " / " + mmp + " Mana");
	GUI.color = Color.white;
	GUI.Label(new Rect(screenPos.x, screenPos.y + 40, 200, 30), nom + " ( LvL: " + lvl + " )");
	}}
	}
	public virtual void Main(){}
}
