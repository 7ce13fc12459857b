/*
 * Draws the mastery tree and sells masteries for mastery points while the inventory's mastery view
 * is open. Each node is a button, and owning it means only that a PlayerPrefs key exists. OnGUI
 * dims a node to alpha 0.4 when its key is already set or a required key is missing, and a click
 * counts only if the alpha is still 1 and BANK.mp is at least 1. A purchase sets the key, posts a
 * message, takes one point, applies any stat bonus to BANK.plcore or BANK.inv and calls Save.
 * Hover text goes into texte, which is drawn in a bar at the bottom of the screen.
 */
using UnityEngine;

[System.Serializable]
public class masteriesprint : MonoBehaviour
{
	public Texture2D sprint;
	public Texture2D goutesang;
	public Texture2D darkness;
	public Texture2D foot;
	public Texture2D knife;
	public Texture2D telep;
	public Texture2D razor;
    public Texture2D scynthe;
	public Texture2D mana;
    public Texture2D livre;
    public Texture2D tete;
    public Texture2D manaregen;
    public Texture2D spellsword;
    public Texture2D yeuxblancs;
    public Texture2D eclair;
	public string texte;
	public Rect lr;
	public GUISkin leskin;
	public string nom;
	public string nomcode;
	public string required;
    public void Start()
    {
    }
    public void Update()
    {
    }
	/// <summary>
	/// Changes only the alpha of GUI.contentColor. That one value both tints the next button and
	/// serves as the lock flag that the click checks read back, so each node must reset it to 1
	/// first or a dim state leaks into the next node.
	/// </summary>
	private void SetAlpha(float a)
	{
		Color c = GUI.contentColor;
		c.a = a;
		GUI.contentColor = c;
	}
	public void OnGUI()
	{
		// The skin is applied before the inMas check, so it is set on every OnGUI call even when
		// nothing is drawn.
		GUI.skin = leskin;
		if (BANK.inv.inMas)
		{
			SetAlpha(1);
			// Default footer text; any hovered node below replaces it within the same OnGUI pass.
			texte = "Masteries Points: " + BANK.mp;
			// Depth is set on every pass; a lower depth draws this script's GUI above scripts with
			// a higher depth.
			GUI.depth = -21;

			// Sprint is the root node, a 40x40 button centred on screen: on 1920x1080 its corner
			// is at (940, 520).
			lr = new Rect(Screen.width / 2 - 20, Screen.height / 2 - 20, 40, 40);
				if(PlayerPrefs.HasKey("sprint") == true)
				{
					SetAlpha(0.4f);
				}

				// GUI.Button comes first in the condition, so the button is drawn on every pass;
				// the point check only decides whether a click acts.
				if (GUI.Button(lr, sprint) && BANK.mp >=1)
				{
                    // SetAlpha writes exactly 1 or 0.4, so this exact comparison tells an open
                    // node from a dimmed one.
                    if (GUI.contentColor.a == 1)
                    {
						// This file only checks whether the key exists and never reads the stored
						// number.
						PlayerPrefs.SetInt("sprint", 420);
						BANK.barreobj.Message("Sprint mastery aquired!", Color.white);
						// mp was checked to be at least 1, so a single purchase never takes it
						// below zero.
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				// mousePosition is in GUI coordinates, the same space as lr, so hovering the rect
				// shows this node's description.
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = "Sprint : Press Shift to sprint";
				}
			SetAlpha(1);
			lr = new Rect(Screen.width / 2 - 60, Screen.height / 2 + 20, 40, 40);
				if(PlayerPrefs.HasKey("swiftI") == true || PlayerPrefs.HasKey("sprint") == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, foot) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt("swiftI", 420);
						if(!PlayerPrefs.HasKey("path"))
						{
							BANK.barreobj.Message("You chose the assassin's path!", new Color(1, 0, 1, 1));
							PlayerPrefs.SetString("path", "Assassin");
						}
						BANK.barreobj.Message("Swift I mastery aquired!", Color.white);
						BANK.plcore.maxSpeed = BANK.plcore.maxSpeed + 0.2f;
						BANK.plcore.orispeed = BANK.plcore.orispeed + 0.2f;
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = "Swift I : Increase movement speed by 0.2";
				}

            SetAlpha(1);
			// From here on, every node reuses the shared fields nom, nomcode and required. They
			// are overwritten before each node, so after OnGUI they hold the last node's values,
			// which are Conservation's.
			nom = "Blade Warrior";
            nomcode = "bladewarrior";
            required = "swiftI";
			lr = new Rect(Screen.width / 2 - 60, Screen.height / 2 + 70, 40, 40);
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, scynthe) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.inv.addedLightWeapon = BANK.inv.addedLightWeapon + 5;
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase light weapon damage by 5";
				}

			SetAlpha(1);
			nom = "Fast Blade I";
            nomcode = "fastbladeI";
            required = "swiftI";
			lr = new Rect(Screen.width / 2 - 110, Screen.height / 2 + 70, 40, 40);
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, knife) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.inv.addedAttackSpeed = BANK.inv.addedAttackSpeed + 10;
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase Attack Speed by 5%";
				}

            SetAlpha(1);
			nom = "Visionary";
            nomcode = "visionary";
            required = "fastbladeI";
			lr = new Rect(Screen.width / 2 - 140, Screen.height / 2 + 130, 40, 40);
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false || PlayerPrefs.HasKey("bladewarrior") == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, knife) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.inv.addedShortRange = BANK.inv.addedShortRange + 0.5f;
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase melee range by 0.5";
				}

			SetAlpha(1);
			nom = "Rush";
            nomcode = "rush";
            required = "bladewarrior";
			lr = new Rect(Screen.width / 2 - 150, Screen.height / 2 + 190, 40, 40);
				// Rush needs only Blade Warrior. A purchase records the key and spends a point but
				// changes no stat here.
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}
				
				if (GUI.Button(lr, telep) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase movement speed by 30% when in combat";
				}

			SetAlpha(1);
			nom = "Swift II";
            nomcode = "swiftII";
            required = "visionary";
			lr = new Rect(Screen.width / 2 - 110, Screen.height / 2 + 190, 40, 40);
				// Swift II needs Visionary and adds 0.5 to both maxSpeed and orispeed, which
				// stacks with Swift I's 0.2 for 0.7 in total.
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, foot) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
						BANK.plcore.maxSpeed = BANK.plcore.maxSpeed + 0.5f;
						BANK.plcore.orispeed = BANK.plcore.orispeed + 0.5f;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase movement speed by 0.5";
				}


			SetAlpha(1);
			nom = "Backstab";
            nomcode = "backstab";
            required = "visionary";
			lr = new Rect(Screen.width / 2 - 190, Screen.height / 2 + 190, 40, 40);
				// Backstab needs Visionary and Rush.
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false || PlayerPrefs.HasKey("rush") == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, darkness) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase damage (40%) when hitting enemy players in the back";
				}

			SetAlpha(1);
			nom = "Scynthe";
            nomcode = "scynthe";
            required = "visionary";
			lr = new Rect(Screen.width / 2 - 230, Screen.height / 2 + 190, 40, 40);
				// Scynthe needs Visionary and Backstab, which makes the chain Rush, Backstab,
				// Scynthe, Razor Sharp, Blade Master.
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false || PlayerPrefs.HasKey("backstab") == false)
				{
					SetAlpha(0.4f);
				}
				
				if (GUI.Button(lr, scynthe) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
						BANK.inv.addedPhys = BANK.inv.addedPhys + 40;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase physical damage by 40";
				}

			SetAlpha(1);
			nom = "Skillful Hands";
            nomcode = "skillfulhands";
            required = "swiftII";
			lr = new Rect(Screen.width / 2 - 290, Screen.height / 2 + 190, 40, 40);
				// Skillful Hands needs Swift II; it is one of the two prerequisites of the final
				// 70x70 node.
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}
				
				if (GUI.Button(lr, scynthe) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Allows to use double daggers";
				}

			SetAlpha(1);
			nom = "Razor Sharp";
            nomcode = "razorsharp";
            required = "scynthe";
			lr = new Rect(Screen.width / 2 - 230, Screen.height / 2 + 240, 40, 40);
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}
				
				if (GUI.Button(lr, razor) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
						BANK.inv.addedBleedDuration = BANK.inv.addedBleedDuration + 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase bleeding time by 1 second";
				}

            SetAlpha(1);
			nom = "Blade Master";
            nomcode = "blademaster";
            required = "razorsharp";
			lr = new Rect(Screen.width / 2 - 280, Screen.height / 2 + 240, 40, 40);
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, darkness) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
						BANK.inv.addedLightWeapon = BANK.inv.addedLightWeapon + 50;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Increase light weapon damage by 50";
				}

			SetAlpha(1);
			nom = "Blade's Ambitions";
            nomcode = "assassinult";
            required = "blademaster";
			// The final assassin node is a larger 70x70 button and needs both Blade Master and
			// Skillful Hands.
			lr = new Rect(Screen.width / 2 - 370, Screen.height / 2 + 240, 70, 70);
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false || PlayerPrefs.HasKey("skillfulhands") == false)
				{
					SetAlpha(0.4f);
				}
				
				if (GUI.Button(lr, goutesang) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.barreobj.Message("You are now a confirmed assassin!", new Color(1, 0, 1, 1));
						BANK.inv.AddItem("Diamond");
						BANK.mp -= 1;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " [Assassins's Speciality] : Light weapons will always make your target bleed. (+150 dmg to NPC instead)";
				}


			SetAlpha(1);
			nom = "Conservation";
            nomcode = "conservation";
            required = "sprint";
			// Conservation branches off Sprint to the upper left, at (-70, -40) from the screen
			// centre.
			lr = new Rect(Screen.width / 2 - 70, Screen.height / 2 - 40, 40, 40);
				if(PlayerPrefs.HasKey(nomcode) == true || PlayerPrefs.HasKey(required) == false)
				{
					SetAlpha(0.4f);
				}

				if (GUI.Button(lr, mana) && BANK.mp >=1)
				{
                    if (GUI.contentColor.a == 1)
                    {
						PlayerPrefs.SetInt(nomcode, 420);
						BANK.barreobj.Message(nom + " mastery aquired!", Color.white);
						BANK.mp -= 1;
                        if(!PlayerPrefs.HasKey("path"))
						{
							BANK.barreobj.Message("You chose the wizard's path!", Color.blue);
							PlayerPrefs.SetString("path", "Wizard");
						}
						BANK.plcore.maxMana = BANK.plcore.maxMana + 50;
						// mana rises along with maxMana, so the 50 points can be used at once
						// rather than only raising the cap.
						BANK.plcore.mana = BANK.plcore.mana + 50;
						BANK.plcore.Save();
					}
				}
				if (lr.Contains(Event.current.mousePosition))
				{
					texte = nom + " : Adds 50 mana to your pool.";
				}
			
			SetAlpha(1);
			// The footer bar sits at 90% of screen height: on a 1080-pixel screen its top edge is
			// at y 972, and the label is inset 5 pixels inside the box.
			GUI.Box(new Rect(Screen.width / 2 - 255, Screen.height * 0.9f, 500, 25), string.Empty);
			GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height * 0.9f, 500, 25), texte);

		}
	}
}
