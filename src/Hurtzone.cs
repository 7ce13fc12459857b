/*
 * Deals damage to the local player every half second while any collider under the player's root is
 * inside the trigger.
 */
using UnityEngine;

[System.Serializable]
public class Hurtzone : MonoBehaviour {
	public int dmgPerSec;
	public float tt = 0;
	public bool ine = false;
	
	public void Start () {
		
	}
	
	public void Update () {
		if(ine){
			if(Time.fixedTime > tt){
				// Integer division: dmgPerSec 5 deals 2 per tick, which is 4 per second, so odd
				// rates lose one point per second.
				BANK.plcore.TakeDamage(dmgPerSec/2, Network.player, false);
				tt = Time.fixedTime + 0.5f;
			}
		}
	}
	
	public void OnTriggerEnter (Collider obj) {
		// Checks the collider's root, so any collider in the player's hierarchy counts.
		if(obj.transform.root.GetComponent(typeof(PlayerCore)) != null && (PlayerCore)obj.transform.root.GetComponent(typeof(PlayerCore)) == BANK.plcore){
			ine = true;
		}
	}
	public void OnTriggerExit (Collider obj) {
		if(obj.transform.root.GetComponent(typeof(PlayerCore)) != null && (PlayerCore)obj.transform.root.GetComponent(typeof(PlayerCore)) == BANK.plcore){
			ine = false;
		}
	}
}
