/*
 * Holds a chest's four item slots, persisted in PlayerPrefs under keys built from the chest's
 * rounded position. The server, or an offline game, loads them in Start and saves them whenever
 * Escape or the middle mouse button is pressed. The server then pushes its values to the other
 * peers through actu.
 */
using UnityEngine;

[System.Serializable]
public class chestprop : MonoBehaviour {
	public string s1;
	public string s2;
	public string s3;
	public string s4;
	public string s5;
	public string s6;
	
	public virtual void  Start (){
		if (!BANK.isConnected() || Network.isServer)
		{
			// Keys join a slot name with the rounded coordinates, so a chest at (10.4, 0, -3.6)
			// uses chest1100-4, and moving a chest changes its keys; only slot 1's key is checked
			// before all four are read.
			if (PlayerPrefs.HasKey("chest1" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z)))
			{
				s1 = PlayerPrefs.GetString("chest1" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z));
				s2 = PlayerPrefs.GetString("chest2" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z));
				s3 = PlayerPrefs.GetString("chest3" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z));
				s4 = PlayerPrefs.GetString("chest4" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z));
			}
			
			else
			{
				s1 = "Empty";
				s2 = "Empty";
				s3 = "Empty";
				s4 = "Empty";
			}
			
		}
		
		if (Network.isServer)
		{
			// Clients do not load PlayerPrefs themselves, so their slots are set by this RPC.
			networkView.RPC("actu", RPCMode.Others, s1, s2, s3, s4);
		}
		
	}
	
	public virtual void  Update (){
		if (!BANK.isConnected() || Network.isServer)
		{
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(2))
			{
				PlayerPrefs.SetString("chest1" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z), s1);
				PlayerPrefs.SetString("chest2" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z), s2);
				PlayerPrefs.SetString("chest3" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z), s3);
				PlayerPrefs.SetString("chest4" + Mathf.Round(transform.position.x) + Mathf.Round(transform.position.y) + Mathf.Round(transform.position.z), s4);
			}
			
		}
		
	}
	
	[RPC]
	public virtual void actu ( string ss1 ,   string ss2 ,   string ss3 ,   string ss4  ){
		s1 = ss1;
		s2 = ss2;
		s3 = ss3;
		s4 = ss4;
	}
}
