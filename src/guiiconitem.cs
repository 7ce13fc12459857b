using UnityEngine;

//This is a big one. This script tells you what each item in a slot is and loads it in a icon. All icons are in this script but are void if they're not used

[System.Serializable]
public class guiiconitem : MonoBehaviour {
	/// <summary>
	/// Textures are assigned in the inspector. Any left unset stay null.
	/// </summary>
	public Texture2D unknownicon;
	public Texture2D Emptyicon;
	public Texture2D Leathericon;
	public Texture2D Iron_Swordicon;
	public Texture2D Axeicon;
	public Texture2D Leather_Helmeticon;
	public Texture2D Leather_Chestplateicon;
	public Texture2D Crystalicon;
	public Texture2D Herbicon;
	public Texture2D Bronzeicon;
	public Texture2D Silvericon;
	public Texture2D Goldicon;
	public Texture2D Platinumicon;
	public Texture2D Diamondicon;
	public Texture2D Swiftness_Bootsicon;
	public Texture2D Iron_Chestplateicon;
	public Texture2D Iron_Helmeticon;
	public Texture2D Iron_Daggericon;
	public Texture2D Wooden_Wallicon;
	public Texture2D Logicon;
	public Texture2D Puppeticon;
	public Texture2D Pickaxeicon;
	public Texture2D Iron_Oreicon;
	public Texture2D Iron_Ingoticon;
	public Texture2D Death_Tollicon;
	public Texture2D Leather_Bootsicon;
	public Texture2D Iron_Bootsicon;
	public Texture2D Chesticon;
	public Texture2D Wooden_Bowicon;
	public Texture2D Arrowicon;
	public Texture2D Mana_Bowicon;
	public Texture2D Quivericon;
	public Texture2D Dual_Iron_Daggericon;
	public Texture2D Stickicon;
	public Texture2D Small_Health_Potionicon;
	public Texture2D Health_Potionicon;
	public Texture2D Large_Health_Potionicon;
	public Texture2D Massive_Health_Potionicon;
	public Texture2D Perfect_Health_Potionicon;
	public Texture2D Fireballicon;
	public Texture2D Enchant_Stoneicon;
	public Texture2D Hellstoneicon;
	// Use this for initialization
	public virtual void Start () {
		// Registers this instance so other scripts reach the icons through BANK.iconobj. A later
		// instance replaces an earlier one.
		BANK.iconobj = this;
	} 

	   public virtual void Main(){}

}
