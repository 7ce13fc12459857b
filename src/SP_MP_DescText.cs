/*
 * Shows one timed message through BANK.bot_desc, hidden while any menu is open and cleared once
 * its duration runs out; a new message replaces the current one only if the line is empty or its
 * priority is at least the shown one's.
 */
using UnityEngine;

public class SP_MP_DescText : MonoBehaviour {
	public float time;
	[System.NonSerialized]
	public GUIText guio;
	[System.NonSerialized]
	public int prio;
	
			public void Start () {
				BANK.bot_desc = this;
				guio = GetComponent<GUIText>();
				guio.text = string.Empty;
				
			}
			
			public void Update () {
				if(guio.text != string.Empty){
					if(Time.fixedTime > time){
						guio.text = string.Empty;
					}
				}
				
				if(BANK.inv.inInv || BANK.inv.inEqu || BANK.inv.inCraft || BANK.inv.inNPC || BANK.inv.inMas){
				Color hidden = guio.color;
				hidden.a = 0;
				guio.color = hidden;
				}else{
				Color shown = guio.color;
				shown.a = 1f;
				guio.color = shown;
				}
				
				
				
			}
			
			public void SetText (string text2, float dur, int prior) {
				// Example: while a priority-3 text is shown, a priority-2 call is dropped until
				// that text expires.
				if(guio.text == string.Empty || prior >= prio){
					time = Time.fixedTime + dur;
					guio.text = text2;
					prio = prior;
				}
			}
			
}
