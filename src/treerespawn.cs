/*
 * Hides a used object by turning off its renderer and collider and setting the tag to "Untagged".
 * After 40 seconds it restores both with the tag "NPC". When connected, each change reaches every
 * peer through the gra RPC, and only the server runs the timer.
 */
using UnityEngine;

public class treerespawn : MonoBehaviour {

	public MeshRenderer graph;
	public MeshCollider coll;
	
	public float tt;

	public void Start () {
	
	graph = (MeshRenderer)GetComponent(typeof(MeshRenderer));
	coll = (MeshCollider)GetComponent(typeof(MeshCollider));

	}

	public void Update () {
	
	// Clients skip the timer and wait for the server's gra(true).
	if (!BANK.isConnected() || Network.isServer)
    if (!graph.enabled){
    
    if (Time.fixedTime > tt + 40){ 
    
    if(BANK.isConnected()){
    
    networkView.RPC("gra", RPCMode.All, true);
    
    } else {
    
	graph.enabled = true;
	coll.enabled = true;
	
	gameObject.tag = "NPC";

	}

}}
	} 
	 
	 public void Use(){
	if (!BANK.isConnected()){
	
	graph.enabled = false;
	coll.enabled = false;

	gameObject.tag = "Untagged";
	
	} else {
	
	networkView.RPC("gra", RPCMode.All, false);
	
	}
	// Offline, this starts the 40 seconds; connected, gra(false) sets tt again on each peer.
	tt =Time.fixedTime;
	
	}
	
	[RPC] public void gra ( bool isA){
	var act = true;
	
	graph.enabled = isA;
	coll.enabled = isA;
	
	// Every peer, the server among them, counts the 40 seconds from this use.
	if (isA == act) gameObject.tag = "NPC"; else { gameObject.tag = "Untagged"; tt = Time.fixedTime; }
	
	
	}
	

}
