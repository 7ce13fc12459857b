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
	float accu = maxpix * (curr / max);
	Rect accu2 = ((Component)this).guiTexture.pixelInset;accu2.width = (accu);((Component)this).guiTexture.pixelInset = accu2;
	}else if(type == barre.Mana){
	curr = BANK.plcore.mana;
	float acc = maxpix * (curr / max);
	Rect acc2 = ((Component)this).guiTexture.pixelInset;acc2.width = (acc);((Component)this).guiTexture.pixelInset = acc2;
	}else if(BANK.plcore.bleeding){
	int abc = 1;
	Color aab = ((Component)this).guiTexture.color;aab.a = (abc);((Component)this).guiTexture.color = aab;
	}else{
	int abb = 0;
	Color BBA = ((Component)this).guiTexture.color;BBA.a = (abb);((Component)this).guiTexture.color = BBA;
	
	}
		}
	}
public virtual void Main(){}}	
