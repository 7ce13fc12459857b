/*
 * Handles the player inventory's input and screens. Start makes the local non-clone instance
 * BANK.inv and loads the saved slots into fields named slot1, slot2 and so on through
 * Evaluator.Eval. Update first applies a pending hotbar change (picked) on every instance. It then
 * handles keys and fills the use-delay bar, and a left click runs UseHeld. UseHeld sets tt, the
 * time before the next use. OnGUI draws the hotbar or the inventory, and the NPC screen with its
 * quest, chest, market and tree actions. State these paths share includes currp, picked, leitem,
 * slotAA, slotA and the in* flags.
 */
using System;
using UnityEngine;
using UnityScript.Scripting;

/// <summary>
/// The other part of Inventaire: the start that reads the saved slots, the keys and the left click
/// of the held item, the hotbar, and the inventory and NPC screens.
/// </summary>
public partial class Inventaire
{
	/// <summary>
	/// Starts the tree delay; the Log comes when intreett has passed.
	/// </summary>
	const float treeDelay = 3;

	public virtual void Start()
	{
		// The loop stores i and tamere on context so the evaluated text, such as "slot12 =
		// tamere", can read them.
		SlotContext context = new SlotContext(this);
		// Only the local, non-clone player is the global inventory, as Move does for BANK.moves.
		if ((!BANK.isConnected() || transform.root.networkView.isMine) && !((PlayerCore)GetComponent(typeof(PlayerCore))).clone)
		{
			BANK.inv = this;
		}
		// The slots are read back under the same keys PlayerCore.Save writes them to.
		for (context.i = 1; context.i <= 79; context.i++)
		{
			// Slots 34–40, 45–50 and 55–59 are skipped. Slot 12 is read from key "12" and defaults
			// to "Empty".
			if (context.i > 33 && context.i < 41 || context.i > 44 && context.i < 51 || context.i > 54 && context.i < 60) continue;
			context.tamere = PlayerPrefs.GetString(string.Empty + context.i, "Empty");
			Evaluator.Eval(context, "slot" + context.i + " = tamere");
		}
		// Worn armour is reapplied through Equiph, Equipc and Equipb directly, without Wear's RPC.
		if (slot31 != "Empty") Equiph(slot31);
		if (slot32 != "Empty") Equipc(slot32);
		if (slot33 != "Empty") Equipb(slot33);
		// picked makes the first Update equip hotbar slot 1.
		currp = 1;
		picked = true;
	}

	/// <summary>
	/// The item in the hotbar slot chosen by currp.
	/// </summary>
	public virtual string Held()
	{
		if (currp == 2) return slot2;
		if (currp == 3) return slot3;
		if (currp == 4) return slot4;
		// Any currp other than 2, 3 or 4 falls back to slot 1.
		return slot1;
	}

	public virtual void Update()
	{
		// This runs before the BANK.inv check, so every instance, remote or clone, updates its
		// held model.
		if (picked)
		{
			leitem = Held();
			currobj = leitem;
			Switch(leitem);
			picked = false;
		}
		if (BANK.inv != this) return;

		if (Input.GetKeyDown(KeyCode.Alpha1)) { currp = 1; picked = true; }
		if (Input.GetKeyDown(KeyCode.Alpha2)) { currp = 2; picked = true; }
		if (Input.GetKeyDown(KeyCode.Alpha3)) { currp = 3; picked = true; }
		if (Input.GetKeyDown(KeyCode.Alpha4)) { currp = 4; picked = true; }
		// The inventory and mastery screens cannot both be open. The cursor is locked only while
		// the screen is shut, and opening the inventory clears the selection.
		if (Input.GetKeyDown(KeyCode.I) && !inNPC && !inMas)
		{
			inInv = !inInv;
			slotAA = 0;
			Screen.lockCursor = !inInv;
		}
		if (Input.GetKeyDown(KeyCode.M) && !inNPC && !inInv)
		{
			inMas = !inMas;
			Screen.lockCursor = !inMas;
		}

		if (intree)
		{
			// With intreett = t0 + 3, at t0 + 1.5 the bar is 1 - 1.5/3 = 0.5.
			BANK.shtt.am = 1 - (intreett - Time.fixedTime) / treeDelay;
			if (Time.fixedTime > intreett)
			{
				intree = false;
				BANK.shtt.am = 1;
				if (!BANK.isConnected()) { stopSon(); } else { networkView.RPC("stopSon", RPCMode.All); }
				// The Log, the woodcutting count and the tree's Use all happen only when
				// AddItem("Log") returns true.
				if (NPCobj != null && NPCobj.GetComponent(typeof(treerespawn)) != null && AddItem("Log"))
				{
					woodcutting++;
					BANK.barreobj.Message("You got a Log (woodcutting " + woodcutting + ")", Color.white);
					((treerespawn)NPCobj.GetComponent(typeof(treerespawn))).Use();
				}
			}
		}
		else if (Time.fixedTime < tt)
		{
			// The same fill runs against tt: with usedelay 1.2 and 0.3 s left, am is 0.75.
			BANK.shtt.am = 1 - (tt - Time.fixedTime) / usedelay;
		}
		else
		{
			BANK.shtt.am = 1;
		}

		// A click does nothing while any screen is open, while cutting, during a level up, or
		// before tt.
		if (Input.GetMouseButtonDown(0) && !inInv && !inNPC && !inMas && !inCraft && !inEqu && !intree && !BANK.plcore.inlvlup && Time.fixedTime >= tt)
		{
			UseHeld();
		}
	}

	[NonSerialized]
	float usedelay = 1;

	/// <summary>
	/// Base damage, heavy or light, range and delay of each weapon; bare hands are "Empty".
	/// </summary>
	static bool Weapon(string item, out int dmg, out bool heavy, out float reach, out float delay)
	{
		// heavy starts true; only Empty and the daggers set it false.
		heavy = true;
		switch (item)
		{
			case "Empty": dmg = 5; heavy = false; reach = 2; delay = 0.6f; return true;
			case "Stick": dmg = 7; reach = 2.5f; delay = 0.8f; return true;
			case "Axe": dmg = 12; reach = 2.5f; delay = 1.2f; return true;
			case "Pickaxe": dmg = 10; reach = 2.5f; delay = 1.2f; return true;
			case "Iron_Sword": dmg = 20; reach = 3; delay = 1; return true;
			case "Iron_Dagger": dmg = 10; heavy = false; reach = 2; delay = 0.5f; return true;
			case "Dual_Iron_Dagger": dmg = 16; heavy = false; reach = 2; delay = 0.5f; return true;
		}
		// An unknown item returns false with zeroed outputs, so UseHeld tries its other uses.
		dmg = 0; reach = 0; delay = 0;
		return false;
	}

	/// <summary>
	/// The left click: the held weapon or bare hands hit ahead, a potion heals, a wall or chest is
	/// placed, a spell is cast.
	/// </summary>
	public virtual void UseHeld()
	{
		int dmg;
		bool heavy;
		float reach, delay;
		// ahead is 2 units along grapp's forward and is where walls, chests and the puppet appear.
		Vector3 ahead = transform.position + grapp.forward * 2;
		if (Weapon(leitem, out dmg, out heavy, out reach, out delay))
		{
			if (leitem == "Dual_Iron_Dagger" && !PlayerPrefs.HasKey("skillfulhands"))
			{
				BANK.barreobj.Message("You need the Skillful Hands mastery to use dual daggers", Color.red);
				return;
			}
			// An Iron_Sword with str 5 and no bonuses deals 20 + 5 = 25. Light weapons add dex and
			// addedLightWeapon instead.
			dmg += (heavy ? BANK.plcore.str + addedHeavyWeapon : BANK.plcore.dex + addedLightWeapon) + addedPhys;
			range = reach + addedShortRange;
			// Only light weapons can bleed, and the assassinult key raises their chance to 100.
			int chance = heavy ? 0 : addedBleedChance;
			if (!heavy && PlayerPrefs.HasKey("assassinult")) chance = 100;
			AudioClip son = leitem == "Empty" ? fistsound : leitem == "Axe" || leitem == "Pickaxe" ? axesound : swordsound;
			DamageForward(dmg, chance, 3 + addedBleedDuration, son);
			if (!BANK.isConnected()) { itemanim(leitem); } else { networkView.RPC("itemanim", RPCMode.All, leitem); }
		}
		else if (leitem.EndsWith("Health_Potion"))
		{
			// picked re-reads the held slot on the next Update.
			CheckHealItem();
			picked = true;
			delay = 1;
		}
		else if (leitem == "Wooden_Wall" || leitem == "Chest")
		{
			Spawnprop(leitem == "Chest" ? "Chest" : "WoodWall", ahead, grapp.rotation);
			Consume();
			delay = 1;
		}
		else if (leitem == "Fireball")
		{
			// A failed cast returns before delay is set, so it starts no wait.
			if (!BANK.plcore.UseMana(20)) { BANK.barreobj.Message("Not enough mana", Color.red); return; }
			if (BANK.isConnected()) { Network.Instantiate(fireballproj, transform.position + grapp.forward, grapp.rotation, 0); }
			else { Instantiate(fireballproj, transform.position + grapp.forward, grapp.rotation); }
			delay = 1.5f;
		}
		else if (leitem == "Spell_Clone")
		{
			// While Clonett has not passed, the short-circuit leaves the 30 mana unspent.
			if (Time.fixedTime < Clonett || !BANK.plcore.UseMana(30)) { BANK.barreobj.Message("You cannot summon a clone yet", Color.red); return; }
			SummonClone(15);
			Clonett = Time.fixedTime + 30;
			delay = 1;
		}
		else if (leitem == "Puppet")
		{
			// Only one puppet is allowed, found by its instantiated name "Puppet(Clone)".
			if (GameObject.Find("Puppet(Clone)") != null) return;
			if (BANK.isConnected()) { Network.Instantiate(puppet, ahead, grapp.rotation, 0); }
			else { Instantiate(puppet, ahead, grapp.rotation); }
			delay = 1;
		}
		else return;
		// tt, built from usedelay, gates the next click and drives the bar in Update.
		usedelay = delay * (1 - addedAttackSpeed / 100);
		tt = Time.fixedTime + usedelay;
	}

	/// <summary>
	/// Kind returns the worn slot number as text, "31" to "33", and null for anything that is not
	/// armour.
	/// </summary>
	static string Kind(string item)
	{
		if (item == "Leather_Helmet" || item == "Iron_Helmet") return "31";
		if (item == "Leather_Chestplate" || item == "Iron_Chestplate" || item == "Death_Toll") return "32";
		if (item == "Leather_Boots" || item == "Iron_Boots" || item == "Swiftness_Boots") return "33";
		return null;
	}

	/// <summary>
	/// Passing "none" takes the piece off. With a connection the change goes to all by RPC;
	/// otherwise it is applied locally.
	/// </summary>
	public virtual void Wear(string which, string armor)
	{
		if (which == "31") { if (BANK.isConnected()) networkView.RPC("equipMPh", RPCMode.All, armor); else Equiph(armor); }
		if (which == "32") { if (BANK.isConnected()) networkView.RPC("equipMPc", RPCMode.All, armor); else Equipc(armor); }
		if (which == "33") { if (BANK.isConnected()) networkView.RPC("equipMPb", RPCMode.All, armor); else Equipb(armor); }
	}

	/// <summary>
	/// The icon guiiconitem holds for an item ("&lt;item&gt;icon"), or its unknownicon.
	/// </summary>
	public virtual Texture2D Icon(string item)
	{
		// "Axe" looks up the field "Axeicon". A missing field or a null value gives unknownicon.
		System.Reflection.FieldInfo f = typeof(guiiconitem).GetField(item + "icon");
		Texture2D t = f == null ? null : (Texture2D)f.GetValue(BANK.iconobj);
		return t != null ? t : BANK.iconobj.unknownicon;
	}

	public virtual void OnGUI()
	{
		if (BANK.inv != this) return;
		if (custsk) GUI.skin = custsk;
		MenuContext context = new MenuContext(this);
		if (!inInv && !inNPC && !inMas && !inCraft && !inEqu)
		{
			// The hotbar: slots 1–4 with their icons, the held one marked in yellow.
			for (context.iv = 1; context.iv <= 4; context.iv++)
			{
				GUI.color = context.iv == currp ? Color.yellow : Color.white;
				// The four boxes are 55 pixels apart, starting 110 left of centre.
				GUI.Box(new Rect(Screen.width / 2 - 110 + (context.iv - 1) * 55, Screen.height - 60, 50, 50), Icon((string)Evaluator.Eval(context, "slot" + context.iv)));
			}
			GUI.color = Color.white;
		}
		if (inInv)
		{
			GUI.Box(new Rect(Screen.width / 2 - 260, Screen.height / 2 - 250, 520, 500), "Inventory");
			// Hotbar 1–4, bag 5–24 and the worn helmet, chestplate and boots 31–33.
			for (context.iv = 1; context.iv <= 33; context.iv++)
			{
				if (context.iv > 24 && context.iv < 31) continue;
				context.ite = (string)Evaluator.Eval(context, "slot" + context.iv);
				// Row 0 is the hotbar, rows 1–4 hold the bag in fives, and row 5 holds the worn
				// slots. Slot 12 lands at row 1 + 7/5 = 2, column 7 % 5 = 2, and slot 32 at row 5,
				// column 1.
				context.decal = context.iv <= 4 ? 0 : context.iv <= 24 ? 1 + (context.iv - 5) / 5 : 5;
				context.o = context.iv <= 4 ? context.iv - 1 : context.iv <= 24 ? (context.iv - 5) % 5 : context.iv - 31;
				GUI.color = context.iv == currp ? Color.yellow : Color.white;
				if (GUI.Button(new Rect(Screen.width / 2 - 250 + context.o * 100, Screen.height / 2 - 220 + context.decal * 60, 95, 50), Icon(context.ite)))
				{
					slotA = context.ite;
					slotAA = context.iv;
				}
			}
			GUI.color = Color.white;
			if (slotAA > 0)
			{
				// slotA is re-read each frame, so the label follows any change to the selected
				// slot.
				slotA = (string)Evaluator.Eval(context, "slot" + slotAA);
				GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 150, 300, 25), "Selected: " + slotA);
				context.se = Kind(slotA);
				if (slotAA >= 31)
				{
					// Take off empties the worn slot only when AddItem accepts the item.
					if (slotA != "Empty" && GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 180, 95, 30), "Take off") && AddItem(slotA))
					{
						Evaluator.Eval(context, "slot" + slotAA + " = \"Empty\"");
						Wear(string.Empty + slotAA, "none");
						slotAA = 0;
					}
				}
				else if (context.se != null)
				{
					if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 180, 95, 30), "Equip"))
					{
						// The armour worn before goes back where the new one was.
						context.ite = (string)Evaluator.Eval(context, "slot" + context.se);
						Evaluator.Eval(context, "slot" + slotAA + " = ite");
						context.ite = slotA;
						Evaluator.Eval(context, "slot" + context.se + " = ite");
						// context.se is "31", "32" or "33", the same text Wear expects.
						Wear(context.se, slotA);
						picked = true;
						slotAA = 0;
					}
				}
				else if (slotAA > 4 && GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 180, 95, 30), "Put in hand"))
				{
					context.ite = Held();
					Evaluator.Eval(context, "slot" + slotAA + " = ite");
					context.ite = slotA;
					Evaluator.Eval(context, "slot" + currp + " = ite");
					picked = true;
					slotAA = 0;
				}
				// slotAA is checked again because the buttons above may have cleared it this
				// frame.
				if (slotAA > 0 && slotA != "Empty" && GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 180, 95, 30), "Drop"))
				{
					// A worn piece is taken off before it is dropped.
					if (slotAA >= 31) Wear(string.Empty + slotAA, "none");
					ThrowItemOther(slotA, slotAA);
					slotAA = 0;
				}
			}
		}
		if (inNPC && NPCobj != null)
		{
			NPCcore npc = (NPCcore)NPCobj.GetComponent(typeof(NPCcore));
			GUI.Box(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 250, 600, 500), npc.nome);
			context.decal = 0;
			foreach (string text in new string[] { NPCdesc, NPCdesc2, NPCdesc3, NPCdesc4, NPCdesc5, NPCdesc6 })
			{
				// Empty lines are skipped and decal counts the shown ones, so i1 below starts 30
				// pixels lower for each.
				if (text == string.Empty) continue;
				GUI.Label(new Rect(Screen.width / 2 - 290, Screen.height / 2 - 220 + context.decal * 30, 580, 30), text);
				context.decal++;
			}
			context.i1 = Screen.height / 2 - 210 + context.decal * 30;
			// These quest steps run on every OnGUI pass while that NPC's screen is open.
			if (npc.nome == "Jade") BANK.questobj.ProcQ1();
			if (npc.nome == "Nashor") BANK.questobj.ProcQ4A();
			// A quest giver's id is the Quest it starts.
			if (NPCnb == (int)Quest.DeerKiller || NPCnb == (int)Quest.PeskyBandits || NPCnb == (int)Quest.WayOfTheWarrior1 || NPCnb == (int)Quest.ZombieSlayer)
			{
				GUI.Label(new Rect(Screen.width / 2 - 290, context.i1, 580, 30), BANK.questobj.QuestDesc());
				if (GUI.Button(new Rect(Screen.width / 2 - 290, context.i1 + 35, 200, 30), "Accept quest")) BANK.questobj.ActivateQuest((Quest)NPCnb);
				if (GUI.Button(new Rect(Screen.width / 2 - 80, context.i1 + 35, 200, 30), "Leave quest")) BANK.questobj.LeaveQuest();
			}
			if (thech != null)
			{
				// The chest slots s1 to s4 are read through Evaluator.Eval.
				for (context.lol1 = 1; context.lol1 <= 4; context.lol1++)
				{
					context.ite = (string)Evaluator.Eval(context, "thech.s" + context.lol1);
					Rect r = new Rect(Screen.width / 2 - 290 + (context.lol1 - 1) * 145, context.i1, 140, 30);
					if (context.ite == "Empty")
					{
						// The button is always drawn, but with empty hands the click does nothing.
						if (GUI.Button(r, "Put in slot " + context.lol1) && leitem != "Empty")
						{
							SetCh(thech, context.lol1, leitem);
							Consume();
						}
					}
					else if (GUI.Button(r, "Take " + context.ite) && AddItem(context.ite))
					{
						SetCh(thech, context.lol1, "Empty");
					}
				}
			}
			if (NPCnb == 8)
			{
				// Empty listings are skipped, and each shown listing moves i1 down 30.
				for (context.lol2 = 1; context.lol2 <= 5; context.lol2++)
				{
					SellItem sale = (SellItem)Evaluator.Eval(context, "BANK.gm.item" + context.lol2);
					if (sale.item == string.Empty) continue;
					GUI.Label(new Rect(Screen.width / 2 - 290, context.i1, 400, 30), context.lol2 + ". " + sale.item + " for " + sale.price + " Silver, sold by " + sale.seller);
					if (GUI.Button(new Rect(Screen.width / 2 + 120, context.i1, 100, 25), "Buy " + context.lol2))
					{
						if (!CheckCash(sale.price))
						{
							BANK.barreobj.Message("You don't have enough Silver", Color.red);
						}
						else
						{
							// Silver is paid one item at a time, so a price of 3 removes three
							// Silver.
							for (context.pr = 0; context.pr < sale.price; context.pr++) RemoveItem("Silver");
							AddItem(sale.item);
							if (BANK.isConnected())
							{
								networkView.RPC("Buygmitem", RPCMode.All, context.lol2);
								networkView.RPC("Addgmcash", RPCMode.All, sale.price, sale.seller);
								networkView.RPC("alertbuy", RPCMode.All, sale.seller);
							}
							else
							{
								Buygmitem(context.lol2);
								Addgmcash(sale.price, sale.seller);
								alertbuy(sale.seller);
							}
						}
					}
					context.i1 += 30;
				}
				GUI.Label(new Rect(Screen.width / 2 - 290, context.i1 + 5, 100, 25), "Price:");
				prix = GUI.TextField(new Rect(Screen.width / 2 - 190, context.i1 + 5, 60, 25), prix, 4);
				// Selling needs a held item and a price that parses to an integer above 0, so
				// "abc" and "0" are ignored.
				if (GUI.Button(new Rect(Screen.width / 2 - 120, context.i1 + 5, 200, 25), "Sell " + leitem) && leitem != "Empty" && int.TryParse(prix, out context.prix2) && context.prix2 > 0)
				{
					if (BANK.isConnected()) networkView.RPC("Addgmitem", RPCMode.All, leitem, context.prix2, BANK.namee);
					else Addgmitem(leitem, context.prix2, BANK.namee);
					Consume();
				}
				for (context.lol3 = 1; context.lol3 <= 5; context.lol3++)
				{
					CashItem cash = (CashItem)Evaluator.Eval(context, "BANK.gm.cash" + context.lol3);
					// Only cash entries owned by this player's name with an amount above 0 get a
					// button, and all of them share one position.
					if (cash.owner != BANK.namee || cash.amount <= 0) continue;
					if (GUI.Button(new Rect(Screen.width / 2 + 90, context.i1 + 5, 200, 25), "Take " + cash.amount + " Silver"))
					{
						for (context.a5 = 0; context.a5 < cash.amount; context.a5++) AddItem("Silver");
						if (BANK.isConnected()) networkView.RPC("Takegmcash", RPCMode.All, context.lol3);
						else Takegmcash(context.lol3);
					}
				}
			}
			// Cutting needs an Axe. It starts the treeDelay timer, plays Chop and closes the
			// screen.
			if (NPCobj.GetComponent(typeof(treerespawn)) != null && GUI.Button(new Rect(Screen.width / 2 - 290, context.i1, 200, 30), "Cut"))
			{
				if (leitem != "Axe")
				{
					BANK.barreobj.Message("You need an Axe in hand to cut this tree", Color.red);
				}
				else
				{
					intree = true;
					intreett = Time.fixedTime + treeDelay;
					if (!BANK.isConnected()) { sonn("Chop", NPCobj.transform.position); } else { networkView.RPC("sonn", RPCMode.All, "Chop", NPCobj.transform.position); }
					inNPC = false;
					Screen.lockCursor = true;
				}
			}
			// Leaving also clears thech, so the chest buttons do not carry over to the next NPC.
			if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 200, 200, 30), "Leave"))
			{
				inNPC = false;
				thech = null;
				Screen.lockCursor = true;
			}
		}
	}
}
