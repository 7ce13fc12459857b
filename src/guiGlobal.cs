using UnityEngine;

//This script is for the guis that rule if they are filled or not. Health and mana. 
[System.Serializable]
public class guiGlobal : MonoBehaviour {
	public float curr;
	public float max;
	public barre type;
	public int maxpix;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	//Gets update on "max variables"
	if(type == barre.Health){
		max = BANK.plcore.maxHealth;
		// Full-bar pixel widths are fixed here and override any inspector value of maxpix.
		maxpix = 1265;
	}
	if(type == barre.Mana){
		max = BANK.plcore.maxMana;
		maxpix = 1185;
	}
		//Sets up the bar
	// The bleeding overlay has no maximum to divide by.
	if(max != 0 || type == barre.Bleed){
	if(type == barre.Health){
	curr = BANK.plcore.health;
	// Width scales with the fill ratio. At 50 of 100 health the bar is 1265 * 0.5 = 632.5 pixels.
	Rect inset = guiTexture.pixelInset;inset.width = maxpix * (curr / max);guiTexture.pixelInset = inset;
	}else if(type == barre.Mana){
	curr = BANK.plcore.mana;
	Rect inset = guiTexture.pixelInset;inset.width = maxpix * (curr / max);guiTexture.pixelInset = inset;
	}else if(BANK.plcore.bleeding){
	Color col = guiTexture.color;col.a = 1;guiTexture.color = col;
	}else{
	Color col = guiTexture.color;col.a = 0;guiTexture.color = col;
	
	}
		}
	}
public virtual void Main(){}}	
