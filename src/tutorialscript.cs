/*
 * Shows tutorial text in a centred box, revealing it letter by letter; Sett swaps the message and
 * restarts the reveal from zero. Start also sets BANK.inT.
 */
using UnityEngine;
using System;
using UnityScript.Scripting;
[Serializable]
public class tutorialscript : MonoBehaviour
{
	public SP_MP_DescText thing;
	public string text2;
	public int advT;
	public bool canwrite;
	public float tt;
	public int level;
	public bool dumA;

	public virtual void Start ()
	{	
		this.canwrite = true;
		BANK.inT = true;
		this.Sett("Welcome to the SoulFighter tutorial. Press W or Z to go forward.");
	}

	public virtual void Update ()
	{
		// One more letter every 0.05 s of fixed time until the whole text shows.
		if (this.canwrite && this.advT < this.text2.Length && Time.fixedTime > this.tt) {
			this.advT++;
			this.tt = Time.fixedTime + 0.05f;
		}
	}

	public virtual void OnGUI ()
	{
		// advT never passes text2.Length, so the Substring stays in range.
		GUI.Box(new Rect(Screen.width / 2 - 300, Screen.height * 0.15f, 600, 40), this.StyledT(this.text2, this.advT));
	}

	public virtual string StyledT (string text, int av)
	{
		return text.Substring(0, av);
	}

	public virtual void Sett (string te)
	{
		this.text2 = te;
		// Resetting advT keeps a shorter new text from overrunning Substring.
		this.advT = 0;
	}

	public void Main ()
	{
	}
}
