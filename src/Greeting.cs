/*
 * Area trigger for the local player. On entry it shows an arrival banner, can switch the music on
 * the player's audio source, sets the breathing effect, sets fog density and can swap the skybox
 * while disabling BANK.dayobj. On exit it shows a leaving banner, zeroes the fog, turns breathing
 * off and re-enables BANK.dayobj when a skybox was set.
 */
using UnityEngine;

[System.Serializable]
public class Greeting : MonoBehaviour {
	public string ville;
	public string overrideme;
	public bool activateBreathe;
	public float fog;
	public Material skyChange;
	public AudioClip music;
	
	public void OnTriggerEnter (Collider obj) {
		if(obj.GetComponent(typeof(PlayerCore)) != null && (PlayerCore)obj.GetComponent(typeof(PlayerCore)) == BANK.plcore){
			// A non-empty overrideme replaces both the "Entering" and "Leaving" texts.
			if(overrideme != ""){
				BANK.bot_desc.SetText(overrideme, 3, 0);
			}else{
				BANK.bot_desc.SetText("Entering " + ville, 3, 0);
			}
			
			if(music != null)
			{
				obj.audio.clip = music;
				obj.audio.Play();
			}
			if(Network.isServer == false && Network.isClient == false){
			BANK.plcore.breat.active = activateBreathe;
			}else{
			// Online, the "breatee" RPC goes to every peer so all copies of the player agree.
			// Offline, the breathing object is set directly.
			BANK.plcore.networkView.RPC("breatee",RPCMode.All, activateBreathe);
			}
			// fog is given in hundredths: 5 gives a density of 0.05.
			RenderSettings.fogDensity = fog / 100;
			if(skyChange != null){
				RenderSettings.skybox = skyChange;
				BANK.dayobj.enabled = false;
			}
		}
	}
	
	public void OnTriggerExit (Collider obj) {
		if(obj.GetComponent(typeof(PlayerCore)) != null && (PlayerCore)obj.GetComponent(typeof(PlayerCore)) == BANK.plcore){
			if(overrideme != ""){
				BANK.bot_desc.SetText(overrideme, 3, 0);
			}else{
				BANK.bot_desc.SetText("Leaving " + ville, 3, 0);
			}
			
			// Exit always sets fog to 0, not to the earlier value. The skybox material is not
			// restored, and only dayobj is re-enabled.
			RenderSettings.fogDensity = 0;
			if(Network.isServer == false && Network.isClient == false){
			BANK.plcore.breat.active = false;
			}else{
			BANK.plcore.networkView.RPC("breatee",RPCMode.All, false);
			}
			
			if(skyChange != null){
				BANK.dayobj.enabled = true;
			}
		}
	}
}
