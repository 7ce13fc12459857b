/*
 * Shows up to five status-effect icons in the GUITexture slots b1 to b5. Each slot carries an
 * indive component that holds a name, a description, a duration and a start time. AddFX turns an
 * id from 1 to 9 into a label, a text and an icon, and ApplyFX writes them into the first slot
 * whose texture is null, which is what marks a slot as empty. Refresh and RemoveFX find a slot by
 * name and only rewrite its start time. Every half second Restructure shifts icons toward b1 to
 * close gaps. Other classes reach the instance through BANK.fx, which Start sets.
 */
using UnityEngine;

[System.Serializable]
public class Effects : MonoBehaviour {
	/// <summary>
	/// Time of the last Restructure pass.
	/// </summary>
	public float tt = 0;
	
	/// <summary>
	/// Slot order matters: ApplyFX fills b1 first and Restructure compacts toward b1.
	/// </summary>
	public GUITexture b1;
	public GUITexture b2;
	public GUITexture b3;
	public GUITexture b4;
	public GUITexture b5;
	
	/// <summary>
	/// eff1 to eff9 are the icons for fxid 1 to 9 in AddFX.
	/// </summary>
	public Texture2D eff1;
	public Texture2D eff2;
	public Texture2D eff3;
	public Texture2D eff4;
	public Texture2D eff5;
	public Texture2D eff6;
	public Texture2D eff7;
	public Texture2D eff8;
	public Texture2D eff9;
	
	public void Start () {
		
		BANK.fx = this;
		tt = Time.fixedTime;
		
		// All five slots start empty, because a null texture is the empty marker.
		b1.texture = null;
		b2.texture = null;
		b3.texture = null;
		b4.texture = null;
		b5.texture = null;
	}
	
	public void Update(){
		// Compaction runs at most once per 0.5 s of fixed time, not every frame.
		if(Time.fixedTime > tt + 0.5f){
			Restructure();
			tt = Time.fixedTime;
		}
	}
	
	/// <summary>
	/// Restamps the start time of the first slot named nom. When no slot matches, nothing happens
	/// and no effect is added. Called every frame, it keeps that start time equal to the current
	/// time.
	/// </summary>
	public void Refresh(string nom){
		if(((indive)b1.GetComponent(typeof(indive))).nom == nom){
			((indive)b1.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(((indive)b2.GetComponent(typeof(indive))).nom == nom){
			((indive)b2.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(((indive)b3.GetComponent(typeof(indive))).nom == nom){
			((indive)b3.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(((indive)b4.GetComponent(typeof(indive))).nom == nom){
			((indive)b4.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(((indive)b5.GetComponent(typeof(indive))).nom == nom){
			((indive)b5.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}
	}
	
	/// <summary>
	/// Each id matches one branch, and ids outside 1 to 9 add nothing. Duplicates are not checked,
	/// so adding the same id twice uses two slots.
	/// </summary>
	public void AddFX(int fxid, float dur){
		if(fxid == 1){
			//Campfire
			ApplyFX("Campfire", "Being near a campfire grants health regen", eff1, dur);
		}
		if(fxid == 2){
			//Bleeding
			ApplyFX("Bleeding", "You are losing health every 2 seconds", eff2, dur);
		}
		if(fxid == 3){
			//Slow
			ApplyFX("Slowed", "Your movement speed is decreased", eff3, dur);
		}
		if(fxid == 4){
			//Stun
			ApplyFX("Stunned", "You can no longer move or attack", eff4, dur);
		}
		if(fxid == 5){
			//Dead
			ApplyFX("Dead", "You just lost all your exp and will now respawn", eff5, dur);
		}
		if(fxid == 6){
			//Invisible
			ApplyFX("Invisible", "Other players cannot see you, but NPCs do...", eff6, dur);
		}
		if(fxid == 7){
			//Faster
			ApplyFX("Accelerated", "Your movement speed is increased", eff7, dur);
		}
		if(fxid == 8){
			//Server
			ApplyFX("Server", "As the server, ending the game will also disconnect everyone else.", eff8, dur);
		}
		if(fxid == 9){
			//Modded
			ApplyFX("Modded", "You loaded mods. Thus the game no longer saves your progress.", eff9, dur);
		}
	}
	
	/// <summary>
	/// Leaves the icon, name and duration in place. It only sets the first matching slot's start
	/// time to a huge negative value, as if the effect began long ago.
	/// </summary>
	public void RemoveFX(string nom){
		if(((indive)b1.GetComponent(typeof(indive))).nom == nom){
			((indive)b1.GetComponent(typeof(indive))).tt = -99999999999;
		}else if(((indive)b2.GetComponent(typeof(indive))).nom == nom){
			((indive)b2.GetComponent(typeof(indive))).tt = -99999999999;
		}else if(((indive)b3.GetComponent(typeof(indive))).nom == nom){
			((indive)b3.GetComponent(typeof(indive))).tt = -99999999999;
		}else if(((indive)b4.GetComponent(typeof(indive))).nom == nom){
			((indive)b4.GetComponent(typeof(indive))).tt = -99999999999;
		}else if(((indive)b5.GetComponent(typeof(indive))).nom == nom){
			((indive)b5.GetComponent(typeof(indive))).tt = -99999999999;
		}
	}
	
	/// <summary>
	/// Takes the first slot with a null texture. When all five are full, the message is printed and
	/// the effect is dropped.
	/// </summary>
	public void ApplyFX(string name, string desc, Texture2D icon, float dur){
		if(b1.texture == null){
			b1.texture = icon;
			((indive)b1.GetComponent(typeof(indive))).nom = name;
			((indive)b1.GetComponent(typeof(indive))).dur = dur;
			((indive)b1.GetComponent(typeof(indive))).desc = desc;
			((indive)b1.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(b2.texture == null){
			b2.texture = icon;
			((indive)b2.GetComponent(typeof(indive))).nom = name;
			((indive)b2.GetComponent(typeof(indive))).dur = dur;
			((indive)b2.GetComponent(typeof(indive))).desc = desc;
			((indive)b2.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(b3.texture == null){
			b3.texture = icon;
			((indive)b3.GetComponent(typeof(indive))).nom = name;
			((indive)b3.GetComponent(typeof(indive))).dur = dur;
			((indive)b3.GetComponent(typeof(indive))).desc = desc;
			((indive)b3.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(b4.texture == null){
			b4.texture = icon;
			((indive)b4.GetComponent(typeof(indive))).nom = name;
			((indive)b4.GetComponent(typeof(indive))).dur = dur;
			((indive)b4.GetComponent(typeof(indive))).desc = desc;
			((indive)b4.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else if(b5.texture == null){
			b5.texture = icon;
			((indive)b5.GetComponent(typeof(indive))).nom = name;
			((indive)b5.GetComponent(typeof(indive))).dur = dur;
			((indive)b5.GetComponent(typeof(indive))).desc = desc;
			((indive)b5.GetComponent(typeof(indive))).tt = Time.fixedTime;
		}else{
			print("Errors occured");
		}
	}
	
	/// <summary>
	/// Each check runs once, in order, so a gap moves up only one place per pass. For example,
	/// [empty, A, empty, B, C] becomes [A, empty, B, C, empty], and the next pass, 0.5 s later,
	/// gives [A, B, C, empty, empty].
	/// </summary>
	public void Restructure(){
		if(b1.texture == null && b2.texture != null){
			b1.texture = b2.texture;
			((indive)b1.GetComponent(typeof(indive))).nom = ((indive)b2.GetComponent(typeof(indive))).nom;
			((indive)b1.GetComponent(typeof(indive))).dur = ((indive)b2.GetComponent(typeof(indive))).dur;
			((indive)b1.GetComponent(typeof(indive))).desc = ((indive)b2.GetComponent(typeof(indive))).desc;
			((indive)b1.GetComponent(typeof(indive))).tt = ((indive)b2.GetComponent(typeof(indive))).tt;
			// The vacated slot's name, duration and description are cleared, but its start time is
			// left as it was.
			b2.texture = null;
			((indive)b2.GetComponent(typeof(indive))).nom = "";
			((indive)b2.GetComponent(typeof(indive))).dur = 0;
			((indive)b2.GetComponent(typeof(indive))).desc = "";
		}
		
		if(b2.texture == null && b3.texture != null){
			b2.texture = b3.texture;
			((indive)b2.GetComponent(typeof(indive))).nom = ((indive)b3.GetComponent(typeof(indive))).nom;
			((indive)b2.GetComponent(typeof(indive))).dur = ((indive)b3.GetComponent(typeof(indive))).dur;
			((indive)b2.GetComponent(typeof(indive))).desc = ((indive)b3.GetComponent(typeof(indive))).desc;
			((indive)b2.GetComponent(typeof(indive))).tt = ((indive)b3.GetComponent(typeof(indive))).tt;
			b3.texture = null;
			((indive)b3.GetComponent(typeof(indive))).nom = "";
			((indive)b3.GetComponent(typeof(indive))).dur = 0;
			((indive)b3.GetComponent(typeof(indive))).desc = "";
		}
		
		if(b3.texture == null && b4.texture != null){
			b3.texture = b4.texture;
			((indive)b3.GetComponent(typeof(indive))).nom = ((indive)b4.GetComponent(typeof(indive))).nom;
			((indive)b3.GetComponent(typeof(indive))).dur = ((indive)b4.GetComponent(typeof(indive))).dur;
			((indive)b3.GetComponent(typeof(indive))).desc = ((indive)b4.GetComponent(typeof(indive))).desc;
			((indive)b3.GetComponent(typeof(indive))).tt = ((indive)b4.GetComponent(typeof(indive))).tt;
			b4.texture = null;
			((indive)b4.GetComponent(typeof(indive))).nom = "";
			((indive)b4.GetComponent(typeof(indive))).dur = 0;
			((indive)b4.GetComponent(typeof(indive))).desc = "";
		}
		
		if(b4.texture == null && b5.texture != null){
			b4.texture = b5.texture;
			((indive)b4.GetComponent(typeof(indive))).nom = ((indive)b5.GetComponent(typeof(indive))).nom;
			((indive)b4.GetComponent(typeof(indive))).dur = ((indive)b5.GetComponent(typeof(indive))).dur;
			((indive)b4.GetComponent(typeof(indive))).desc = ((indive)b5.GetComponent(typeof(indive))).desc;
			((indive)b4.GetComponent(typeof(indive))).tt = ((indive)b5.GetComponent(typeof(indive))).tt;
			b5.texture = null;
			((indive)b5.GetComponent(typeof(indive))).nom = "";
			((indive)b5.GetComponent(typeof(indive))).dur = 0;
			((indive)b5.GetComponent(typeof(indive))).desc = "";
		}
	}
}
