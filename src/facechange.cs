using UnityEngine;
using System.Collections;

//Loads player's face custom image if it has one. Else, uses default.

[System.Serializable]
public class facechange : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		// Only a non-empty stored face link is loaded; otherwise the material keeps its default
		// texture.
		if(PlayerPrefs.HasKey("face") && PlayerPrefs.GetString("face") != string.Empty){
		if(BANK.isConnected()){
		if(transform.root.networkView.isMine){
		// Online, only the owner sends the RPC so every peer loads its link; offline the network
		// view is disabled and the download runs locally.
		networkView.RPC("actu", RPCMode.All, PlayerPrefs.GetString("face"));}}else{networkView.enabled= false;
		StartCoroutine(actu(PlayerPrefs.GetString("face")));}}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// First-person view hides the local player's own face only.
		if(BANK.fps){if(!BANK.isConnected() || transform.root.networkView.isMine){
			renderer.enabled = false;return;}}
		renderer.enabled = true;
	}
		
	[RPC]
	public virtual System.Collections.IEnumerator actu(string url) {
			WWW WWWmp = new WWW(url);
			yield return WWWmp;
			renderer.material.mainTexture = WWWmp.texture;
	    }


       public virtual void Main(){}
	
}
