/*
 * Plays a sound from soundlist at a position by spawning the plain prefab with that clip, on every
 * peer when connected and locally otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Soundmaster : MonoBehaviour {
	public AudioClip[] soundlist;
	public GameObject plain;
	
	public virtual void  Start (){
		// Registers itself as BANK.soundcenter, the object other scripts call AutoP on.
		BANK.soundcenter = this;
	}
	
	public virtual void  Update (){
		
	}
	
	public virtual void  AutoP ( int liste2 ,   float range2 ,   Vector3 pos2  ){
		if (BANK.isConnected())
		{
			networkView.RPC("playall", RPCMode.All, liste2, range2, pos2);
		}
		
		else
		{
			Jouer(liste2, range2, pos2);
		}
		
	}
	
	public virtual void  Jouer ( int liste ,   float range ,   Vector3 pos  ){
		GameObject go1 = (GameObject) Instantiate(plain, pos, Quaternion.identity);
		go1.audio.clip = soundlist[liste];
		go1.audio.maxDistance = range;
		go1.audio.Play();
	}
	
	[RPC]
	public virtual void playall ( int l ,   float r ,   Vector3 p  ){
		Jouer(l, r, p);
	}
}
