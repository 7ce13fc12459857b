/*
 * Trigger zone that, when the local player enters, adds fixed bonuses to the player's health,
 * mana, regeneration, damage, strength, dexterity, speed and armor. On exit it subtracts the same
 * amounts. It can also put a buff icon in BANK.fx and restamp it every frame while the player
 * stays inside. Only the PlayerCore held in BANK.plcore counts.
 */
using UnityEngine;

[System.Serializable]
public class GiveBonusStats : MonoBehaviour {
	public int bonusHealth;
	public int bonusMana;
	public float bonusHR2;
	public float bonusMR2;
	public int bonusFlatDMG;
	public int bonusSTR;
	public int bonusDEX;
	public int bonusAR;
	public float bonusSP;
	public int buffid;
	public string buffname;
	/// <summary>
	/// True while the local player is inside and a buff was shown, and it drives the per-frame
	/// Refresh.
	/// </summary>
	public bool ins = false;
	
	public void Update(){
		if(ins){
			BANK.fx.Refresh(buffname);
		}
	}
	
	public void OnTriggerEnter (Collider obj) {
		if(obj.GetComponent(typeof(PlayerCore)) != null && (PlayerCore)obj.GetComponent(typeof(PlayerCore)) == BANK.plcore){
			BANK.plcore.maxHealth += bonusHealth;
			// Current health and mana move with their maximums, so entering raises both by the
			// same amount.
			BANK.plcore.health += bonusHealth;
			BANK.plcore.maxMana += bonusMana;
			BANK.plcore.mana += bonusMana;
			((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).bonusDamage += bonusFlatDMG;
			BANK.plcore.hr += bonusHR2;
			BANK.plcore.mr += bonusMR2;
			BANK.plcore.str += bonusSTR;
			BANK.plcore.dex += bonusDEX;
			BANK.plcore.maxSpeed += bonusSP;
			BANK.plcore.armor += bonusAR;
			
			// A buffid of 0 or less shows no icon. The short 0.5 duration relies on Refresh,
			// called from Update, keeping the start time current.
			if(buffid > 0){
				BANK.fx.AddFX(buffid, 0.5f);
				ins = true;
			}
		}
	}
	
	public void OnTriggerExit (Collider obj) {
		if(obj.GetComponent(typeof(PlayerCore)) != null && (PlayerCore)obj.GetComponent(typeof(PlayerCore)) == BANK.plcore){
			// Exit must subtract exactly what enter added. Changing a bonus field while the player
			// is inside would leave the difference on the player's stats.
			BANK.plcore.maxHealth -= bonusHealth;
			BANK.plcore.health -= bonusHealth;
			BANK.plcore.maxMana -= bonusMana;
			BANK.plcore.mana -= bonusMana;
			((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).bonusDamage -= bonusFlatDMG;
			BANK.plcore.hr -= bonusHR2;
			BANK.plcore.mr -= bonusMR2;
			BANK.plcore.str -= bonusSTR;
			BANK.plcore.dex -= bonusDEX;
			BANK.plcore.maxSpeed -= bonusSP;
			BANK.plcore.armor -= bonusAR;
			// Cleared on exit even when no buff was shown, and the icon itself is not removed
			// here.
			ins = false;
		}
	}
}
