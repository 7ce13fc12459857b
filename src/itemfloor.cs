using UnityEngine;


//This script is for all dropped items. It names them, and then the client keeps that name until some seconds then he destorys it, to make sure 
//That it was not taken by another player before he did. 
[System.Serializable]
public class itemfloor : MonoBehaviour {
	//Item name
	public string item;
	//Random name generator
	public string text;
	public float tt;
	
	// Use this for initialization
	public virtual void Start () {
		if(Network.isServer){
		// Only the server names the item, with 15 random letters or digits, and resends the name
		// to clients every frame through shareid.
		string title = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
		for(int a = 0; a < 15; a++){
		text = text + title[Random.Range(0, title.Length)];}
		gameObject.name = text;
		}
		
		if(!Network.isServer && !Network.isClient){networkView.enabled = false;}else{
		if(Network.isClient){
		// On clients the item is a kinematic trigger, so it neither falls nor blocks anything
		// locally.
		collider.isTrigger = true;
		rigidbody.isKinematic = true;
		tt = Time.fixedTime;}}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	if(Network.isServer)networkView.RPC("shareid", RPCMode.Others, text);
	if(Network.isClient){
	// A client copy still named "it(Clone)" never got a name from the server and is removed after
	// 0.9 seconds.
	if(gameObject.name == "it(Clone)"){if(Time.fixedTime > tt + 0.9f){Destroy(gameObject);}}}
	}
	[RPC]
	public virtual void shareid(string id){gameObject.name = id;}
	
public virtual void Main(){}
}
