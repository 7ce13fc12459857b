/*
 * Holds a player's stats and timed status effects. Start loads health, mana, attributes, quest
 * progress and inventory bonuses from PlayerPrefs, and Save writes them back, reading numbered
 * inventory slots through the UnityScript evaluator; the class supplies that evaluator's domain,
 * imports and assemblies. Update runs each frame on the owning or offline copy and expires slow,
 * stun, haste, learning and invisibility. It also autosaves and handles death and respawn,
 * level-up, regeneration, bleeding, NPC and item prompts, and animation. Damage and heals arrive
 * through TakeDamage, Heal and the RPC methods. When networked, most visible effects go out by RPC
 * so every peer's copy runs them.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Per-player component. On the owning or offline copy, Start stores it in BANK.plcore unless it is
/// a clone. The dmgpl, reward and dtdeath RPCs act on BANK.plcore, not on the copy that received
/// them.
/// </summary>
[Serializable]
public class PlayerCore : MonoBehaviour, UnityScript.Scripting.IEvaluationDomainProvider
{
	public int health;
	public int maxHealth;
	public int mana;
	public int maxMana;
	public bool bleeding;
	public int armor;
	/// <summary>
	/// Next Time.fixedTime at which Update rescans nearby colliders for NPCs and items; each scan
	/// moves it 0.45 s ahead.
	/// </summary>
	public float searchtime;
	/// <summary>
	/// Next time currspeed is sampled; sampling every 0.25 s against oldplace gives speed in units
	/// per second.
	/// </summary>
	public float scantime;
	public Vector3 oldplace;
	/// <summary>
	/// Units per second over the last 0.25 s window, e.g. 1 unit moved gives 4; it picks Idle, Walk
	/// or Run.
	/// </summary>
	public float currspeed;
	public float maxSpeed;
	/// <summary>
	/// Earliest time of the next regeneration tick; ticks are 2 s apart and pause while bleeding.
	/// </summary>
	public float regentt;
	/// <summary>
	/// Time of the next bleed damage tick: first 3 s after Bleed, then every 2 s.
	/// </summary>
	public float bleedtt;
	public float bleedtime;
	/// <summary>
	/// Seconds Escape has been held without a break; reset to 0 on any frame it is up, and quitting
	/// fires once it passes 3.
	/// </summary>
	public float kk;
	public string nom;
	public int exp;
	public int str;
	public int dex;
	public int inte;
	/// <summary>
	/// Constitution; the @ lets the keyword const serve as a field name.
	/// </summary>
	public int @const;
	/// <summary>
	/// True while the level-up choice is open; Update sets it each frame exp meets the cost, and an
	/// OnGUI button clears it.
	/// </summary>
	public bool inlvlup;
	/// <summary>
	/// Level received from the owning peer through sharestats; the local player's level is
	/// BANK.lvl.
	/// </summary>
	public int lvlsh;
	/// <summary>
	/// End of the death screen; float.PositiveInfinity means not dead, which the middle-click save
	/// checks.
	/// </summary>
	public float deadtt;
	/// <summary>
	/// Time Start ran; the server refuses peers that connect more than 2 s later.
	/// </summary>
	public float sttt;
	/// <summary>
	/// Alpha of the blood overlay. TakeDamage sets 0.6 and Update lowers it 0.3 per second, so it
	/// fades in 2 s; the death screen holds it at 1.
	/// </summary>
	public float a1;
	public GUITexture blood;
	public bool redscreen;
	/// <summary>
	/// A clone skips BANK registration, propsload.LoadAll, the blood overlay, Escape quitting and
	/// NPC and item prompts, and is destroyed at ttclone.
	/// </summary>
	public bool clone;
	public GameObject smokeobj;
	public float ttclone;
	/// <summary>
	/// Lifetime in seconds, read in Start to set ttclone.
	/// </summary>
	public float clonelife;
	/// <summary>
	/// Next autosave time. Start leaves it 500 s ahead; each autosave or middle-click save moves it
	/// 350 s ahead.
	/// </summary>
	public float savet;
	public GameObject breat;
	/// <summary>
	/// Health regeneration factor per 2 s tick, with mr for mana; Start sets both to 0.5.
	/// </summary>
	public float hr;
	public float mr;
	public GameObject croix;
	public GameObject ptsPrefab;
	public GameObject ptsPrefab2;
	public GameObject ptsPrefab3;
	/// <summary>
	/// Multiplier applied in GetExp; Learning adds to it for a while and Update takes the same
	/// amount back.
	/// </summary>
	public float expmult;
	public bool isSlow;
	/// <summary>
	/// Speed restored when slow, stun or haste ends; it comes from the same "spe" key as maxSpeed.
	/// </summary>
	public float orispeed;
	public float slowtime;
	public float slowtt;
	public bool isStun;
	public float stuntime;
	public float stuntt;
	public bool isInvisible;
	public bool returnonhit;
	public float invisibletime;
	public float invisiblett;
	public bool isFasten;
	public float fastentime;
	public float fastentt;
	public bool isLearning;
	public float learningtime;
	public float learningamount;
	public float learningtt;
	/// <summary>
	/// Peer credited with the last hit. Update resets it to the local player 11 s after SetAtk, so
	/// kill rewards only go to a recent attacker.
	/// </summary>
	public NetworkPlayer lastpl;
	public float lasttt;
	public GameObject mlglvlup;
	
	public virtual void Start()
	{
		// Overwritten further down with +500, so the first autosave comes 500 s after Start.
		savet = Time.fixedTime + 350;
		// Offline, or on the copy this peer owns, the component becomes BANK.plcore; remote copies
		// and clones do not.
		if (!Network.isClient && !Network.isServer || networkView.isMine)
		{
			if (!clone)
			{
				BANK.plcore = this;
			}
		}
		// A clone keeps its own quest script out of BANK, as it does its PlayerCore.
		if ((typeof(BANK) == null || networkView.isMine) && !clone)
		{
			BANK.questobj = (QuestScript) GetComponent(typeof(QuestScript));
		}
		// orispeed and maxSpeed both read "spe", so the unmodified speed is at hand when a slow or
		// haste ends.
		orispeed = PlayerPrefs.GetFloat("spe");
		sttt = Time.fixedTime;
		// Remote copies stop receiving Update and OnGUI, but the rest of Start still runs for
		// them.
		if (!transform.root.networkView.isMine && (Network.isClient || Network.isServer))
		{
			enabled = false;
		}
		 
		//Network START
		if (Network.isServer && transform.root.networkView.isMine)
		{
			// The server owner gets effect 8 with a duration too long to ever run out.
			BANK.fx.AddFX(8, 9999999999f);
			BANK.barreobj.Message("Server started!", Color.yellow);
		}
		if (Network.isClient && transform.root.networkView.isMine)
		{
			BANK.barreobj.Message("Connected to server!", Color.yellow);
		}
		//Network END
	
		if (!BANK.isConnected())
		{
			BANK.barreobj.Message("Singleplayer game started!", Color.yellow);
		}
		hr = 0.5f;
		mr = 0.5f;
		// Update fades the overlay found here; clones never touch it.
		blood = GameObject.Find("bloods").guiTexture;
		BANK.lvl = PlayerPrefs.GetInt("lvl");
		health = PlayerPrefs.GetInt("hp");
		mana = PlayerPrefs.GetInt("mp");
		if (PlayerPrefs.HasKey("mult"))
		{
			expmult = PlayerPrefs.GetFloat("mult");
		}
		else
		{
			expmult = 1;
		}
		maxMana = PlayerPrefs.GetInt("mmp");
		maxHealth = PlayerPrefs.GetInt("mhp");
		BANK.namee = PlayerPrefs.GetString("Name");
		@const = PlayerPrefs.GetInt("con");
		dex = PlayerPrefs.GetInt("dex");
		inte = PlayerPrefs.GetInt("inte");
		exp = PlayerPrefs.GetInt("exp");
		str = PlayerPrefs.GetInt("str");
		armor = PlayerPrefs.GetInt("arm");
		((Inventaire) GetComponent(typeof(Inventaire))).arrowsquiver = PlayerPrefs.GetInt("aq");
		maxSpeed = PlayerPrefs.GetFloat("spe");
		// Quest indexes 0 to 7 map to Quest values in the same order Save uses for currQ; any
		// other value leaves currentQuest unchanged.
		if (PlayerPrefs.GetInt("currQ") == 0)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.None;
		}
		if (PlayerPrefs.GetInt("currQ") == 1)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.StartingAct;
		}
		if (PlayerPrefs.GetInt("currQ") == 2)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.DeerKiller;
		}
		if (PlayerPrefs.GetInt("currQ") == 3)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.PeskyBandits;
		}
		if (PlayerPrefs.GetInt("currQ") == 4)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.WayOfTheWarrior1;
		}
		if (PlayerPrefs.GetInt("currQ") == 5)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.WayOfTheWarrior2;
		}
		if (PlayerPrefs.GetInt("currQ") == 6)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.WayOfTheWarrior3;
		}
		if (PlayerPrefs.GetInt("currQ") == 7)
		{
			((QuestScript) GetComponent(typeof(QuestScript))).currentQuest = Quest.ZombieSlayer;
		}
		((QuestScript) GetComponent(typeof(QuestScript))).deerKilled = PlayerPrefs.GetInt("q2deer");
		((QuestScript) GetComponent(typeof(QuestScript))).banditsKilled = PlayerPrefs.GetInt("q3bandits");
		((QuestScript) GetComponent(typeof(QuestScript))).spiderKilled = PlayerPrefs.GetInt("q5spider");
		((QuestScript) GetComponent(typeof(QuestScript))).zombieKilled = PlayerPrefs.GetInt("q6zombie");
		((QuestScript) GetComponent(typeof(QuestScript))).passed1 = bool.Parse(PlayerPrefs.GetString("q1"));
		((QuestScript) GetComponent(typeof(QuestScript))).passed2 = bool.Parse(PlayerPrefs.GetString("q2"));
		((QuestScript) GetComponent(typeof(QuestScript))).passed3 = bool.Parse(PlayerPrefs.GetString("q3"));
		((QuestScript) GetComponent(typeof(QuestScript))).passed4 = bool.Parse(PlayerPrefs.GetString("q4"));
		// Keys "0A" to "14A" match those Save writes. The q1 to q4 flags above are read with
		// bool.Parse, matching the bool ToString text Save stores.
		BANK.mp = PlayerPrefs.GetInt("0A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedPhys = PlayerPrefs.GetInt("1A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedMagic = PlayerPrefs.GetInt("2A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedLightWeapon = PlayerPrefs.GetInt("3A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedHeavyWeapon = PlayerPrefs.GetInt("4A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedRangeWeapon = PlayerPrefs.GetInt("5A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedLongRange = PlayerPrefs.GetFloat("6A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedShortRange = PlayerPrefs.GetFloat("7A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedMagicRange = PlayerPrefs.GetFloat("8A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedCDR = PlayerPrefs.GetInt("9A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedAttackSpeed = PlayerPrefs.GetInt("10A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedBleedDuration = PlayerPrefs.GetInt("11A");
		((Inventaire) GetComponent(typeof(Inventaire))).addedBleedChance = PlayerPrefs.GetInt("12A");
		((Inventaire) GetComponent(typeof(Inventaire))).woodcutting = PlayerPrefs.GetInt("13A");
		((Inventaire) GetComponent(typeof(Inventaire))).minning = PlayerPrefs.GetInt("14A");
		
		// Non-clones call propsload.LoadAll. A clone instead gets its expiry time from clonelife.
		if (!clone)
		{
			propsload.LoadAll();
		}
		else
		{
			// SummonClone sets clonelife right after Instantiate, before this Start runs.
			ttclone = Time.fixedTime + clonelife;
		}
		if (!Network.isClient && !Network.isServer)
		{
			networkView.enabled = false;
		}
		nom = BANK.namee;
		savet = Time.fixedTime + 500;
		if (BANK.isConnected())
		{
			// lastpl starts as the local player, meaning no other peer holds kill credit.
			lastpl = Network.player;
		}
	}
	
	/// <summary>
	/// Starts a bleed of time seconds, or replaces the current one if the new duration exceeds what
	/// remains. E.g. with 4 s left, Bleed(3) is ignored, while Bleed(6) restarts a 6 s bleed with
	/// its 3 s first-tick delay. Update deals the damage.
	/// </summary>
	public virtual void Bleed(int time)
	{
		if (!bleeding)
		{
			BANK.fx.AddFX(2, time);
			bleedtime = Time.fixedTime + time;
			bleedtt = Time.fixedTime + 3;
			bleeding = true;
		}
		else if (time > bleedtime - Time.fixedTime)
		{
			BANK.fx.RemoveFX("Bleeding");
			bleedtime = Time.fixedTime + time;
			bleedtt = Time.fixedTime + 3;
			bleeding = true;
			BANK.fx.AddFX(2, time);
		}
	}
	
	/// <summary>
	/// On the server, a peer connecting more than 2 s after this component started is sent sayno
	/// and then closed, so the RPC goes out before the connection is cut.
	/// </summary>
	public virtual void OnPlayerConnected(NetworkPlayer pl)
	{
		if (Time.fixedTime > sttt + 2 && Network.isServer)
		{
			networkView.RPC("sayno", pl, new object[]{});
			Network.CloseConnection(pl, false);
		}
	}
	
	/// <summary>
	/// Writes stats, quest progress, position and inventory to PlayerPrefs under the keys Start
	/// reads. It writes only when BANK.modsloaded is 0 and the scene is not "tutoriel"; otherwise
	/// it does nothing.
	/// </summary>
	public virtual void Save()
	{
		int lastcq = 0;
		// The evaluated expressions below read and write this context's fields by name, so the
		// field names must match the strings built there.
		SaveContext context = new SaveContext(this);
		if (BANK.modsloaded == 0 && Application.loadedLevelName != "tutoriel")
		{
			PlayerPrefs.SetString("41", ((Inventaire) GetComponent(typeof(Inventaire))).slot41);
			PlayerPrefs.SetString("42", ((Inventaire) GetComponent(typeof(Inventaire))).slot42);
			PlayerPrefs.SetString("43", ((Inventaire) GetComponent(typeof(Inventaire))).slot43);
			PlayerPrefs.SetString("44", ((Inventaire) GetComponent(typeof(Inventaire))).slot44);
			PlayerPrefs.SetString("51", ((Inventaire) GetComponent(typeof(Inventaire))).slot51);
			PlayerPrefs.SetString("52", ((Inventaire) GetComponent(typeof(Inventaire))).slot52);
			PlayerPrefs.SetString("53", ((Inventaire) GetComponent(typeof(Inventaire))).slot53);
			PlayerPrefs.SetString("54", ((Inventaire) GetComponent(typeof(Inventaire))).slot54);
			// Slots 1 to 33 and 60 to 79 are read by name. E.g. i = 7 evaluates "tamere =
			// tamere2.slot7" and stores the result under key "7".
			for (context.i = 1; context.i <= 33; context.i++)
			{
				context.tamere = null;
				context.tamere2 = (Inventaire) GetComponent(typeof(Inventaire));
				UnityScript.Scripting.Evaluator.Eval(context, "tamere = tamere2.slot" + context.i);
				PlayerPrefs.SetString(string.Empty + context.i, context.tamere);
			}
			for (context.i2 = 60; context.i2 <= 79; context.i2++)
			{
				context.tamere1 = null;
				context.tamere21 = (Inventaire) GetComponent(typeof(Inventaire));
				UnityScript.Scripting.Evaluator.Eval(context, "tamere1 = tamere21.slot" + context.i2);
				PlayerPrefs.SetString(string.Empty + context.i2, context.tamere1);
			}
			PlayerPrefs.SetString("Name", BANK.namee);
			PlayerPrefs.SetInt("con", @const);
			PlayerPrefs.SetInt("dex", dex);
			PlayerPrefs.SetInt("str", str);
			PlayerPrefs.SetInt("inte", inte);
			PlayerPrefs.SetInt("lvl", BANK.lvl);
			PlayerPrefs.SetInt("exp", exp);
			PlayerPrefs.SetInt("arm", armor);
			PlayerPrefs.SetFloat("spe", maxSpeed);
			PlayerPrefs.SetFloat("mult", expmult);
			PlayerPrefs.SetInt("hp", health);
			PlayerPrefs.SetInt("mhp", maxHealth);
			PlayerPrefs.SetInt("mp", mana);
			PlayerPrefs.SetInt("mmp", maxMana);
			PlayerPrefs.SetInt("aq", ((Inventaire) GetComponent(typeof(Inventaire))).arrowsquiver);
			// Quest values map to 0 to 7 in the order Start decodes currQ. This reads BANK.quest,
			// not the QuestScript component.
			if (BANK.quest == Quest.None)
			{
				lastcq = 0;
			}
			if (BANK.quest == Quest.StartingAct)
			{
				lastcq = 1;
			}
			if (BANK.quest == Quest.DeerKiller)
			{
				lastcq = 2;
			}
			if (BANK.quest == Quest.PeskyBandits)
			{
				lastcq = 3;
			}
			if (BANK.quest == Quest.WayOfTheWarrior1)
			{
				lastcq = 4;
			}
			if (BANK.quest == Quest.WayOfTheWarrior2)
			{
				lastcq = 5;
			}
			if (BANK.quest == Quest.WayOfTheWarrior3)
			{
				lastcq = 6;
			}
			if (BANK.quest == Quest.ZombieSlayer)
			{
				lastcq = 7;
			}
			PlayerPrefs.SetInt("currQ", lastcq);
			PlayerPrefs.SetInt("q2deer", BANK.questobj.deerKilled);
			PlayerPrefs.SetInt("q3bandits", BANK.questobj.banditsKilled);
			PlayerPrefs.SetInt("q5spider", BANK.questobj.spiderKilled);
			PlayerPrefs.SetInt("q6zombie", BANK.questobj.zombieKilled);
			PlayerPrefs.SetString("q1", BANK.questobj.passed1.ToString());
			PlayerPrefs.SetString("q2", BANK.questobj.passed2.ToString());
			PlayerPrefs.SetString("q3", BANK.questobj.passed3.ToString());
			PlayerPrefs.SetString("q4", BANK.questobj.passed4.ToString());
			PlayerPrefs.SetFloat("posx", transform.position.x);
			// y is stored 1 above the player, and the respawn in Update adds 1 again. E.g.
			// standing at y 10 saves 11, and respawn puts the player at 12.
			PlayerPrefs.SetFloat("posy", transform.position.y + 1);
			PlayerPrefs.SetFloat("posz", transform.position.z);
			PlayerPrefs.SetInt("1A", BANK.inv.addedPhys);
			PlayerPrefs.SetInt("2A", BANK.inv.addedMagic);
			PlayerPrefs.SetInt("3A", BANK.inv.addedLightWeapon);
			PlayerPrefs.SetInt("4A", BANK.inv.addedHeavyWeapon);
			PlayerPrefs.SetInt("5A", BANK.inv.addedRangeWeapon);
			PlayerPrefs.SetFloat("6A", BANK.inv.addedLongRange);
			PlayerPrefs.SetFloat("7A", BANK.inv.addedShortRange);
			PlayerPrefs.SetFloat("8A", BANK.inv.addedMagicRange);
			// CDR and attack speed are stored as int, so a value such as 2.7 is saved as 2.
			PlayerPrefs.SetInt("9A", (int) BANK.inv.addedCDR);
			PlayerPrefs.SetInt("10A", (int) BANK.inv.addedAttackSpeed);
			PlayerPrefs.SetInt("11A", BANK.inv.addedBleedDuration);
			PlayerPrefs.SetInt("12A", BANK.inv.addedBleedChance);
			PlayerPrefs.SetInt("13A", BANK.inv.woodcutting);
			PlayerPrefs.SetInt("14A", BANK.inv.minning);
			PlayerPrefs.SetInt("0A", BANK.mp);
			// Clients do not call propsload.SaveAll.
			if (!Network.isClient)
			{
				propsload.SaveAll();
			}
		}
	}
	
	/// <summary>
	/// Runs each frame on the owning or offline copy. Order matters in places: death is handled
	/// before the level-up check, and the NPC and item scans share one collider list and one
	/// searchtime update.
	/// </summary>
	public virtual void Update()
	{
		// After 11 s without a new hit, kill credit goes back to the local player.
		if (lastpl != Network.player && BANK.isConnected() && Time.fixedTime > lasttt + 11)
		{
			lastpl = Network.player;
		}
		// Slow, stun and haste each restore orispeed when they expire. So when two overlap, the
		// first to end also cancels the other's speed change.
		if (isSlow && Time.fixedTime > slowtt + slowtime)
		{
			maxSpeed = orispeed;
			isSlow = false;
		}
		// Learning takes back exactly the amount it added.
		if (isLearning && Time.fixedTime > learningtt + learningtime)
		{
			expmult = expmult - learningamount;
			isLearning = false;
		}
		// End of stun re-enables the inventory and relocks the cursor that Stun freed.
		if (isStun && Time.fixedTime > stuntt + stuntime)
		{
			maxSpeed = orispeed;
			((Inventaire) GetComponent(typeof(Inventaire))).enabled = true;
			isStun = false;
			Screen.lockCursor = true;
		}
		if (isFasten && Time.fixedTime > fastentt + fastentime)
		{
			maxSpeed = orispeed;
			isFasten = false;
		}
		// Invisibility ends by moving the object tree back to layer 0, on all peers when
		// connected.
		if (isInvisible && Time.fixedTime > invisiblett + invisibletime)
		{
			isInvisible = false;
			if (!BANK.isConnected())
			{
				changelayer(0);
			}
			else
			{
				networkView.RPC("changelayer", RPCMode.All, new object[]{
					0
				});
			}
		}
		if (Time.fixedTime > savet)
		{
			Save();
			BANK.bot_desc.SetText("Your game was autosaved", 4, 4);
			BANK.barreobj.Message("Game Autosaved", Color.yellow);
			savet = Time.fixedTime + 350;
		}
		// A clone removes itself once its lifetime passes, through Network.Destroy when networked.
		if (Time.fixedTime > ttclone && clone)
		{
			if (!Network.isServer && !Network.isClient)
			{
				Destroy(gameObject);
			}
			else
			{
				Network.Destroy(gameObject);
			}
		}
		a1 -= 0.3f * Time.deltaTime;
		if (!clone)
		{
			Color bloodColor = blood.color;
			bloodColor.a = a1;
			blood.color = bloodColor;
		}
		// Death: spawns croix, messages or rewards the killer, parks the body, refills health and
		// mana, clears exp and bleeding, and starts an 8.5 s death screen. health is refilled the
		// same frame, so this runs once per death.
		if (health <= 0)
		{
			if (!BANK.isConnected())
			{
				Instantiate(croix, transform.position, transform.rotation);
			}
			else
			{
				Network.Instantiate(croix, transform.position, transform.rotation, 0);
				// With "Death_Toll" in slot32 and another peer as killer, that killer is told to
				// die too. dtdeath sets its lastpl to itself, so its own death sends neither
				// reward nor dtdeath onward.
				if (BANK.inv.slot32 == "Death_Toll" && lastpl != Network.player)
				{
					networkView.RPC("dtdeath", lastpl, new object[]{});
				}
			}
			BANK.fx.RemoveFX("Bleeding");
			// Parked 8000 units above the saved point until the respawn branch below fires.
			transform.position = new Vector3(PlayerPrefs.GetFloat("posx"), PlayerPrefs.GetFloat("posy") + 8000, PlayerPrefs.GetFloat("posz"));
			exp = 0;
			if (BANK.isConnected() && lastpl != Network.player)
			{
				// The killer gets the victim's level; reward turns it into exp, e.g. level 4 gives
				// 120.
				networkView.RPC("reward", lastpl, new object[]{
					BANK.lvl
				});
			}
			health = maxHealth;
			mana = maxMana;
			bleeding = false;
			deadtt = Time.fixedTime + 8.5f;
			redscreen = true;
			transform.Find("Camera").Find("cam").camera.clearFlags = CameraClearFlags.Color;
			transform.Find("Camera").Find("cam").camera.backgroundColor = Color.black;
			BANK.fx.AddFX(5, 8.5f);
			if (!BANK.isConnected())
			{
				BANK.barreobj.Message("You have been killed!", Color.white);
			}
			else if (lastpl == Network.player)
			{
				BANK.barreobj.Message("You have been killed!", Color.white);
			}
			else
			{
				// Finds the killer's name among Player-tagged objects by network owner; nom on
				// those copies comes from sharestats.
				var players = GameObject.FindGameObjectsWithTag("Player");
				for (int p = 0; p < players.Length; p++)
				{
					if (players[p].networkView.owner == lastpl)
					{
						BANK.barreobj.Message("You have been killed by " + ((PlayerCore) players[p].GetComponent(typeof(PlayerCore))).nom + "!", Color.white);
					}
				}
			}
		}
		// During the death screen each colour channel rises 0.2 per second from black, reaching 1
		// after 5 s. The blood overlay stays fully visible.
		if (redscreen)
		{
			Camera cam = transform.Find("Camera").Find("cam").camera;
			Color background = cam.backgroundColor;
			background.b = background.b + 0.2f * Time.deltaTime;
			cam.backgroundColor = background;
			background = cam.backgroundColor;
			background.g = background.g + 0.2f * Time.deltaTime;
			cam.backgroundColor = background;
			background = cam.backgroundColor;
			background.r = background.r + 0.2f * Time.deltaTime;
			cam.backgroundColor = background;
			a1 = 1;
		}
		// Respawn at the saved position once the death timer passes. While deadtt still holds its
		// default 0, this also runs on the first frame with Time.fixedTime above 0, placing the
		// player at the saved spot.
		if (Time.fixedTime > deadtt)
		{
			transform.Find("Camera").Find("cam").camera.clearFlags = CameraClearFlags.Skybox;
			transform.position = new Vector3(PlayerPrefs.GetFloat("posx"), PlayerPrefs.GetFloat("posy") + 1, PlayerPrefs.GetFloat("posz"));
			deadtt = float.PositiveInfinity;
			redscreen = false;
		}
		// Exp cost of the next level is floor(8 * lvl^3) + 15, e.g. 23 at level 1 and 79 at level
		// 2. OnGUI subtracts the same amount when a stat is picked.
		int b = (int)(Mathf.Floor(8 * Mathf.Pow(BANK.lvl, 3)) + 15);
		if (exp >= b)
		{
			// Message and effect appear only on the first frame. While the choice is pending,
			// health and mana stay full and the cursor stays free.
			if (!inlvlup)
			{
				BANK.barreobj.Message("Level Up!", Color.white);
				if (BANK.isConnected())
				{
					Network.Instantiate(mlglvlup, transform.position, mlglvlup.transform.rotation, 0);
				}
				else
				{
					Instantiate(mlglvlup, transform.position, mlglvlup.transform.rotation);
				}
			}
			inlvlup = true;
			mana = maxMana;
			health = maxHealth;
			Screen.lockCursor = false;
		}
		// Holding Escape for more than 3 s saves, disconnects and loads "menu". This is blocked
		// while a level-up choice is open.
		if (Input.GetKey(KeyCode.Escape) && !inlvlup && !clone)
		{
			if (kk > 3)
			{
				Save();
				if (Network.isClient || Network.isServer)
				{
					Network.Disconnect();
				}
				Screen.lockCursor = false;
				Application.LoadLevel("menu");
			}
			else
			{
				kk = kk + Time.deltaTime;
			}
			BANK.bot_desc.SetText("Hold ESC to save and quit, and wheel click to save", 1, 4);
		}
		else
		{
			kk = 0;
		}
		// Middle click saves only outside the inventory, NPC, craft and equipment screens and
		// while not dead. It also pushes the next autosave 350 s away.
		if (Input.GetMouseButtonDown(2) && !BANK.inv.inInv && !BANK.inv.inNPC && !BANK.inv.inCraft && !BANK.inv.inEqu && deadtt == float.PositiveInfinity && !clone)
		{
			BANK.bot_desc.SetText("Your game was saved", 4, 4);
			if (!BANK.inT)
			{
				BANK.barreobj.Message("Game Saved", Color.yellow);
			}
			else
			{
				BANK.barreobj.Message("Cannot save while in tutorial!", Color.yellow);
			}
			Save();
			savet = Time.fixedTime + 350;
		}
		// Sends this copy's stats to every other peer each frame; receivers store them through
		// sharestats.
		if (Network.isServer || Network.isClient)
		{
			networkView.RPC("sharestats", RPCMode.Others, new object[]{
				health,
				maxHealth,
				mana,
				maxMana,
				BANK.namee,
				BANK.lvl
			});
		}
		if (Time.fixedTime > regentt && !bleeding)
		{
			// maxHealth / 100 is integer division before scaling. E.g. maxHealth 250 gives 2 * 0.5
			// + 1 = 2 health per 2 s tick, while 199 gives 1 * 0.5 + 1 = 1.5, floored to 1.
			HealNoText((int) Mathf.Floor(maxHealth / 100 * hr + 1));
			ManaH((int) Mathf.Floor(maxMana / 100 * mr + 1));
			regentt = Time.fixedTime + 2;
		}
		// Each tick deals maxHealth / 10, with integer division, through TakeDamage. Armor
		// therefore reduces it, and it refreshes the credit timer for lastpl.
		if (bleeding && Time.fixedTime > bleedtt)
		{
			if (Time.fixedTime > bleedtime)
			{
				bleeding = false;
			}
			else
			{
				TakeDamage((int) Mathf.Round(maxHealth / 10), lastpl, true);
				bleedtt = Time.fixedTime + 2;
			}
		}
		if (Time.fixedTime > scantime)
		{
			currspeed = Vector3.Distance(oldplace, transform.position) / 0.25f;
			oldplace = transform.position;
			scantime = Time.fixedTime + 0.25f;
		}
		float n = 0;
		GameObject i = null;
		Collider[] l = null;
		// Every 0.45 s this finds the nearest NPC root within 3 units. F is checked only on these
		// scan frames, which is why the prompt says hold.
		if (Time.fixedTime > searchtime && !clone)
		{
			n = 999999;
			i = null;
			l = Physics.OverlapSphere(transform.position, 3);
			foreach (Collider hit in l)
			{
				float distance = Vector3.Distance(transform.position, hit.transform.root.transform.position);
				if (distance < n && hit.transform.root.gameObject.tag == "NPC")
				{
					i = hit.transform.root.gameObject;
					n = distance;
				}
			}
			// Prompt and F are ignored while an NPC, bush, rock, tree or iron mine interaction is
			// already open.
			if (i != null && !((Inventaire) GetComponent(typeof(Inventaire))).inNPC && !((Inventaire) GetComponent(typeof(Inventaire))).inbush && !((Inventaire) GetComponent(typeof(Inventaire))).inroche && !BANK.inv.inbush && !BANK.inv.inroche && !BANK.inv.intree && !BANK.inv.inironmine)
			{
				BANK.bot_desc.SetText("Hold F to talk / use " + ((NPCcore) i.GetComponent(typeof(NPCcore))).nome, 0.5f, 1);
				if (Input.GetKey(KeyCode.F))
				{
					if (i.audio != null)
					{
						i.audio.Play();
					}
					((Inventaire) GetComponent(typeof(Inventaire))).NPCpos = i.transform.position;
					((Inventaire) GetComponent(typeof(Inventaire))).NPCobj = i.gameObject;
					((Inventaire) GetComponent(typeof(Inventaire))).inNPC = true;
					// A chestprop on the NPC is also handed to the inventory when present.
					if (i.GetComponent(typeof(chestprop)) != null)
					{
						((Inventaire) GetComponent(typeof(Inventaire))).thech = (chestprop) i.GetComponent(typeof(chestprop));
					}
					((Inventaire) GetComponent(typeof(Inventaire))).NPCnb = ((NPCcore) i.GetComponent(typeof(NPCcore))).id;
					((Inventaire) GetComponent(typeof(Inventaire))).NPCdesc = ((NPCcore) i.GetComponent(typeof(NPCcore))).desc;
					((Inventaire) GetComponent(typeof(Inventaire))).NPCdesc2 = ((NPCcore) i.GetComponent(typeof(NPCcore))).desc2;
					((Inventaire) GetComponent(typeof(Inventaire))).NPCdesc3 = ((NPCcore) i.GetComponent(typeof(NPCcore))).desc3;
					((Inventaire) GetComponent(typeof(Inventaire))).NPCdesc4 = ((NPCcore) i.GetComponent(typeof(NPCcore))).desc4;
					((Inventaire) GetComponent(typeof(Inventaire))).NPCdesc5 = ((NPCcore) i.GetComponent(typeof(NPCcore))).desc5;
					((Inventaire) GetComponent(typeof(Inventaire))).NPCdesc6 = ((NPCcore) i.GetComponent(typeof(NPCcore))).desc6;
				}
			}
		}
		// Reuses l from the block above. Both blocks share this condition and searchtime advances
		// only at the end of this one, so l is set here.
		if (Time.fixedTime > searchtime && !clone)
		{
			n = 999999;
			i = null;
			// Unlike the NPC scan, this checks each collider's own object and position, not its
			// root.
			foreach (Collider hit in l)
			{
				float distance = Vector3.Distance(transform.position, hit.transform.position);
				if (distance < n && hit.gameObject.tag == "Item")
				{
					i = hit.gameObject;
					n = distance;
				}
			}
			if (i != null)
			{
				BANK.bot_desc.SetText("Hold E to pick up " + ((itemfloor) i.GetComponent(typeof(itemfloor))).item, 0.5f, 2);
				// The item is removed only if AddItem accepts it. When networked, every peer
				// destroys it by name through destroyitem.
				if (Input.GetKey(KeyCode.E) && ((Inventaire) GetComponent(typeof(Inventaire))).AddItem(((itemfloor) i.GetComponent(typeof(itemfloor))).item))
				{
					if (Network.isClient || Network.isServer)
					{
						networkView.RPC("destroyitem", RPCMode.All, new object[]{
							i.transform.gameObject.name
						});
					}
					else
					{
						Destroy(i.transform.gameObject);
					}
				}
			}
			searchtime = Time.fixedTime + 0.45f;
		}
		//networkView.RPC - START
		if (transform.root.networkView.isMine)
		{
			if (Network.isClient || Network.isServer)
			{
				// Idle below 0.2 units per second or with no key down, unless Hit is playing; Walk
				// between 2 and 10; Run above 10. Between 0.2 and 2 with a key down, nothing
				// changes.
				if (currspeed < 0.2f || !Input.anyKey)
				{
					if (!animation.IsPlaying("Hit"))
					{
						networkView.RPC("anim", RPCMode.All, new object[]{
							"Idle",
							0.3f
						});
					}
				}
				if (currspeed > 2 && currspeed < 10)
				{
					networkView.RPC("anim", RPCMode.All, new object[]{
						"Walk",
						0.1f
					});
				}
				if (currspeed > 10)
				{
					networkView.RPC("anim", RPCMode.All, new object[]{
						"Run",
						0.1f
					});
				}
			}
		}
		//networkView.RPC - END
		
		//Animations - START
		if (!Network.isClient && !Network.isServer)
		{
			// Same thresholds, played locally when offline.
			if (currspeed < 0.2f || !Input.anyKey)
			{
				if (!animation.IsPlaying("Hit"))
				{
					animation.CrossFade("Idle", 0.3f);
				}
			}
			if (currspeed > 2 && currspeed < 10)
			{
				animation.CrossFade("Walk", 0.1f);
			}
			if (currspeed > 10)
			{
				animation.CrossFade("Run", 0.1f);
			}
		}
	}

	/// <summary>
	/// The server removes a leaving player's objects and buffered RPCs. With exactly one connection
	/// listed, it disconnects as well.
	/// </summary>
	public virtual void OnPlayerDisconnected(NetworkPlayer player)
	{
		if (Network.isServer)
		{
			Network.DestroyPlayerObjects(player);
			Network.RemoveRPCs(player);
			if (Network.connections.Length == 1)
			{
				BANK.barreobj.Message("You are now alone in the server. Back to singleplayer", Color.yellow);
				Network.Disconnect();
			}
			else
			{
				BANK.barreobj.Message("A player has disconnected", Color.yellow);
			}
		}
	}
	
	/// <summary>
	/// Spends only when enough mana remains. With 5 mana, UseMana(5) succeeds and leaves 0;
	/// UseMana(6) returns false and changes nothing.
	/// </summary>
	public virtual bool UseMana(int qt)
	{
		if (mana - qt >= 0)
		{
			mana -= qt;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Each button adds 2 to one attribute and raises max health (70 for constitution, 20
	/// otherwise, plus 50 max mana for intelligence). It then refills, subtracts this level's exp
	/// cost and adds 1 to BANK.lvl and BANK.mp. E.g. 100 exp at level 1 leaves 77, below the 79 for
	/// level 2.
	/// </summary>
	public virtual void OnGUI()
	{
		if (inlvlup)
		{
			Screen.lockCursor = false;
			GUI.Label(new Rect(Screen.width * 0.5f - 100, Screen.height * 0.2f, 200, 30), "You just increased to lvl " + (BANK.lvl + 1) + "!");
			if (GUI.Button(new Rect(Screen.width * 0.5f - 150, Screen.height * 0.4f, 300, 50), "Increase Constitution (HP)"))
			{
				@const += 2;
				maxHealth += 70;
				health = maxHealth;
				inlvlup = false;
				exp = (int)(exp - Mathf.Floor(8 * Mathf.Pow(BANK.lvl, 3) + 15));
				Screen.lockCursor = true;
				BANK.lvl++;
				BANK.mp += 1;
			}
			if (GUI.Button(new Rect(Screen.width * 0.5f - 150, Screen.height * 0.4f + 70, 300, 50), "Increase Strength (Heavy Weapons)"))
			{
				str += 2;
				maxHealth += 20;
				health = maxHealth;
				inlvlup = false;
				exp = (int)(exp - Mathf.Floor(8 * Mathf.Pow(BANK.lvl, 3) + 15));
				Screen.lockCursor = true;
				BANK.lvl++;
				BANK.mp += 1;
			}
			if (GUI.Button(new Rect(Screen.width * 0.5f - 150, Screen.height * 0.4f + 140, 300, 50), "Increase Dexterity (Light Weapons)"))
			{
				dex += 2;
				maxHealth += 20;
				health = maxHealth;
				inlvlup = false;
				exp = (int)(exp - Mathf.Floor(8 * Mathf.Pow(BANK.lvl, 3) + 15));
				Screen.lockCursor = true;
				BANK.lvl++;
				BANK.mp += 1;
			}
			if (GUI.Button(new Rect(Screen.width * 0.5f - 150, Screen.height * 0.4f + 210, 300, 50), "Increase Intelligence (Mana)"))
			{
				inte += 2;
				maxHealth += 20;
				health = maxHealth;
				maxMana += 50;
				mana = maxMana;
				inlvlup = false;
				exp = (int)(exp - Mathf.Floor(8 * Mathf.Pow(BANK.lvl, 3) + 15));
				Screen.lockCursor = true;
				BANK.lvl++;
				BANK.mp += 1;
			}
		}
	}
	
	/// <summary>
	/// Caps at maxHealth and shows the amount actually gained, e.g. health 90 of 100 healed by 30
	/// shows 10.
	/// </summary>
	public virtual void Heal(int amount)
	{
		int a = health;
		if (health + amount <= maxHealth)
		{
			health += amount;
		}
		else
		{
			health = maxHealth;
		}
		Textflash(true, health - a, transform.position);
	}
	
	/// <summary>
	/// Same cap as Heal without a number; used by regeneration.
	/// </summary>
	public virtual void HealNoText(int amount)
	{
		if (health + amount <= maxHealth)
		{
			health += amount;
		}
		else
		{
			health = maxHealth;
		}
	}
	
	/// <summary>
	/// Networked, the number spawns on every peer by RPC; offline it spawns directly. isheal
	/// selects ptsPrefab2 over ptsPrefab.
	/// </summary>
	public virtual void Textflash(bool isheal, float am, Vector3 pos)
	{
		if (Network.isServer || Network.isClient)
		{
			if (!isheal)
			{
				networkView.RPC("SpawnPts", RPCMode.All, new object[]{
					am,
					pos
				});
			}
			else
			{
				networkView.RPC("SpawnPts2", RPCMode.All, new object[]{
					am,
					pos
				});
			}
		}
		else
		{
			if (!isheal)
			{
				SpawnPts(am, pos);
			}
			else
			{
				SpawnPts2(am, pos);
			}
		}
	}
	
	/// <summary>
	/// Text variant of Textflash, shown with ptsPrefab3.
	/// </summary>
	public virtual void cctext(string txt, Vector3 pos)
	{
		if (Network.isServer || Network.isClient)
		{
			networkView.RPC("SpawnPts3", RPCMode.All, new object[]{
				txt,
				pos
			});
		}
		else
		{
			SpawnPts3(txt, pos);
		}
	}
	
	public virtual void ManaH(int amount)
	{
		if (mana + amount <= maxMana)
		{
			mana += amount;
		}
		else
		{
			mana = maxMana;
		}
	}
	
	/// <summary>
	/// Records the attacker and the time, starting the 11 s credit window Update checks.
	/// </summary>
	public virtual void SetAtk(NetworkPlayer peer)
	{
		lastpl = peer;
		lasttt = Time.fixedTime;
	}
	
	/// <summary>
	/// Armor reduction is sqrt(8 * armor) / 100, e.g. armor 50 gives 0.2, so 100 damage becomes 80.
	/// The result is rounded and at least 1, so armor of 1250 or more still takes 1 per hit.
	/// </summary>
	public virtual void TakeDamage(int dmg, NetworkPlayer who, bool use)
	{
		float a = Mathf.Sqrt(8 * armor) / 100;
		int dmg2 = (int) Mathf.Round(dmg * (1 - a));
		if (dmg2 <= 0)
		{
			dmg2 = 1;
		}
		Textflash(false, dmg2, transform.position);
		// health can drop below 0; Update treats 0 or less as death.
		health -= dmg2;
		// Passing use as false keeps the current kill credit.
		if (use)
		{
			SetAtk(who);
		}
		a1 = 0.6f;
	}
	
	/// <summary>
	/// Same as TakeDamage without the armor reduction.
	/// </summary>
	public virtual void TakeDamageIgnore(int dmg, NetworkPlayer who, bool use)
	{
		int dmg2 = dmg;
		if (dmg2 <= 0)
		{
			dmg2 = 1;
		}
		Textflash(false, dmg2, transform.position);
		health -= dmg2;
		if (use)
		{
			SetAtk(who);
		}
		a1 = 0.6f;
	}
	
	/// <summary>
	/// First call cuts maxSpeed by pour percent of orispeed, e.g. pour 30 gives 0.7 * orispeed for
	/// temps seconds. A call while slowed only restarts the timer; the first percentage and
	/// duration stay.
	/// </summary>
	public virtual void Slow(float pour, float temps)
	{
		if (!isSlow)
		{
			isSlow = true;
			BANK.fx.AddFX(3, temps);
			slowtt = Time.fixedTime;
			slowtime = temps;
			maxSpeed = orispeed * (1 - pour / 100);
		}
		else
		{
			slowtt = Time.fixedTime;
			BANK.fx.Refresh("Slowed");
		}
	}
	
	/// <summary>
	/// Stun zeroes speed, disables the inventory and frees the cursor; repeat calls only restart
	/// the timer.
	/// </summary>
	public virtual void Stun(float temps)
	{
		if (!isStun)
		{
			isStun = true;
			BANK.fx.AddFX(4, temps);
			stuntime = temps;
			stuntt = Time.fixedTime;
			maxSpeed = 0;
			((Inventaire) GetComponent(typeof(Inventaire))).enabled = false;
			Screen.lockCursor = false;
		}
		else
		{
			stuntt = Time.fixedTime;
			BANK.fx.Refresh("Stunned");
		}
	}
	
	/// <summary>
	/// Mirror of Slow that raises speed, e.g. pour 30 gives 1.3 * orispeed.
	/// </summary>
	public virtual void Fasten(float pour, float temps)
	{
		if (!isFasten)
		{
			isFasten = true;
			BANK.fx.AddFX(7, temps);
			fastentt = Time.fixedTime;
			fastentime = temps;
			maxSpeed = orispeed * (1 + pour / 100);
		}
		else
		{
			fastentt = Time.fixedTime;
			BANK.fx.Refresh("Accelerated");
		}
	}
	
	/// <summary>
	/// aug is added once. Repeat calls only restart the timer, and Update subtracts learningamount
	/// when it ends.
	/// </summary>
	public virtual void Learning(float temps, float aug)
	{
		if (!isLearning)
		{
			isLearning = true;
			learningtt = Time.fixedTime;
			learningtime = temps;
			learningamount = aug;
			expmult = expmult + aug;
		}
		else
		{
			learningtt = Time.fixedTime;
		}
	}
	
	/// <summary>
	/// Unlike the other effects, each call restarts with the new duration and reapplies layer 13;
	/// Update returns the tree to layer 0 when it ends.
	/// </summary>
	public virtual void Vanish(bool breakonatk, float temps)
	{
		isInvisible = true;
		returnonhit = breakonatk;
		invisiblett = Time.fixedTime;
		invisibletime = temps;
		BANK.fx.AddFX(6, temps);
		if (!BANK.isConnected())
		{
			changelayer(13);
		}
		else
		{
			networkView.RPC("changelayer", RPCMode.All, new object[]{
				13
			});
		}
	}
	
	/// <summary>
	/// The message shows the unrounded product, while exp gets Mathf.Round of it, e.g. 9 at
	/// multiplier 1.5 shows 13.5 and adds 14.
	/// </summary>
	public virtual void GetExp(int nb)
	{
		BANK.barreobj.Message("You got " + (nb * expmult) + " exp", Color.white);
		exp = (int) (exp + Mathf.Round(nb * expmult));
	}
	
	/// <summary>
	/// Sends dmgpl only to the peer owning nv, naming this peer as attacker; that peer applies it
	/// to its own BANK.plcore.
	/// </summary>
	public virtual void HurtPlayer(int dmg, NetworkView nv)
	{
		networkView.RPC("dmgpl", nv.owner, new object[]{
			dmg,
			Network.player
		});
	}
	
	/// <summary>
	/// Every peer subtracts dmg from AICore.hp on the first object GameObject.Find returns for that
	/// name.
	/// </summary>
	public virtual void HurtAI(int dmg, string name)
	{
		networkView.RPC("dmgai", RPCMode.All, new object[]{
			dmg,
			name
		});
	}
	
	/// <summary>
	/// Same as HurtAI for propshp.hp on the named object.
	/// </summary>
	public virtual void HurtProps(int dmg, string name)
	{
		networkView.RPC("dmgprop", RPCMode.All, new object[]{
			dmg,
			name
		});
	}
	
	/// <summary>
	/// Variables for Save's evaluated expressions, which find these public fields by name.
	/// </summary>
	[System.Serializable]
	public class SaveContext : UnityScript.Scripting.EvaluationContext
	{
		public int i;
		public Inventaire tamere2;
		public string tamere;
		public int i2;
		public Inventaire tamere21;
		public string tamere1;
		public int lastcq;
		
		public SaveContext(UnityScript.Scripting.IEvaluationDomainProvider container ) : base(container)
		{
		}
		
		public SaveContext()
		{
		}
	}
	
	/// <summary>
	/// Overwrites this copy's displayed stats with the owner's; the level goes to lvlsh, not
	/// BANK.lvl.
	/// </summary>
	[RPC]
	public virtual void sharestats(int hp, int mhp, int mp, int mmp, string nom2, int lvl2)
	{
		this.health = hp;
		this.mana = mp;
		this.maxHealth = mhp;
		this.maxMana = mmp;
		this.nom = nom2;
		this.lvlsh = lvl2;
	}
	
	[RPC]
	public virtual void dmgai(int dmg, string name)
	{
		((AICore) GameObject.Find(name).GetComponent(typeof(AICore))).hp = ((AICore) GameObject.Find(name).GetComponent(typeof(AICore))).hp - dmg;
	}
	
	[RPC]
	public virtual void dmgprop(int dmg, string name)
	{
		((propshp) GameObject.Find(name).GetComponent(typeof(propshp))).hp = ((propshp) GameObject.Find(name).GetComponent(typeof(propshp))).hp - dmg;
	}
	
	/// <summary>
	/// Damages the local player whichever copy received it, crediting us.
	/// </summary>
	[RPC]
	public virtual void dmgpl(int dmg, NetworkPlayer us)
	{
		BANK.plcore.TakeDamage(dmg, us, true);
	}
	
	[RPC]
	public virtual void destroyitem(string id)
	{
		// Destroys the first object with that name on this peer.
		Destroy(GameObject.Find(id));
	}
	
	[RPC]
	public virtual void anim(string curra, float time)
	{
		gameObject.animation.CrossFade(curra, time);
	}
	
	/// <summary>
	/// Shows or hides breat on the copy receiving the call.
	/// </summary>
	[RPC]
	public virtual void breatee(bool tr)
	{
		breat.active = tr;
	}
	
	/// <summary>
	/// Sets the layer on the object and on descendants up to five levels down; deeper objects keep
	/// their layer.
	/// </summary>
	[RPC]
	public virtual void changelayer(int newLayer)
	{
		gameObject.layer = newLayer;
		foreach (Transform child1 in transform)
		{
			child1.gameObject.layer = newLayer;
			foreach (Transform child2 in child1)
			{
				child2.gameObject.layer = newLayer;
				foreach (Transform child3 in child2)
				{
					child3.gameObject.layer = newLayer;
					foreach (Transform child4 in child3)
					{
						child4.gameObject.layer = newLayer;
						foreach (Transform child5 in child4)
						{
							child5.gameObject.layer = newLayer;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Projects pos to viewport coordinates and clamps x to 0.05–0.95 and y to 0.05–0.9, away from
	/// the edges. It then spawns ptsPrefab at that point with the number as tex.
	/// </summary>
	[RPC]
	public virtual void SpawnPts(float points, Vector3 pos)
	{
		Vector3 viewportPos = BANK.camer.WorldToViewportPoint(pos);
		float a = viewportPos.x;
		float b = viewportPos.y;
		a = Mathf.Clamp(a, 0.05f, 0.95f);
		b = Mathf.Clamp(b, 0.05f, 0.9f);
		Transform textTransform = ((GameObject) Instantiate(ptsPrefab, new Vector3(a, b, 0), Quaternion.identity)).transform;
		((ptsfloat) textTransform.GetComponent(typeof(ptsfloat))).tex = points.ToString();
	}
	
	/// <summary>
	/// As SpawnPts, with ptsPrefab2 for heals.
	/// </summary>
	[RPC]
	public virtual void SpawnPts2(float points, Vector3 pos)
	{
		Vector3 viewportPos = BANK.camer.WorldToViewportPoint(pos);
		float a = viewportPos.x;
		float b = viewportPos.y;
		a = Mathf.Clamp(a, 0.05f, 0.95f);
		b = Mathf.Clamp(b, 0.05f, 0.9f);
		Transform textTransform = ((GameObject) Instantiate(ptsPrefab2, new Vector3(a, b, 0), Quaternion.identity)).transform;
		((ptsfloat) textTransform.GetComponent(typeof(ptsfloat))).tex = points.ToString();
	}
	
	/// <summary>
	/// As SpawnPts, with ptsPrefab3 and a text label.
	/// </summary>
	[RPC]
	public virtual void SpawnPts3(string points, Vector3 pos)
	{
		Vector3 viewportPos = BANK.camer.WorldToViewportPoint(pos);
		float a = viewportPos.x;
		float b = viewportPos.y;
		a = Mathf.Clamp(a, 0.05f, 0.95f);
		b = Mathf.Clamp(b, 0.05f, 0.9f);
		Transform textTransform = ((GameObject) Instantiate(ptsPrefab3, new Vector3(a, b, 0), Quaternion.identity)).transform;
		((ptsfloat) textTransform.GetComponent(typeof(ptsfloat))).tex = points;
	}
	
	/// <summary>
	/// Runs on the killer's peer and adds 30 exp per victim level to its local player.
	/// </summary>
	[RPC]
	public virtual void reward(int lvl2)
	{
		BANK.plcore.exp = BANK.plcore.exp + lvl2 * 30;
		BANK.barreobj.Message("You have killed a player!", Color.white);
	}
	
	/// <summary>
	/// Kills the receiving peer's local player and credits it to itself, so no reward follows.
	/// </summary>
	[RPC]
	public virtual void dtdeath()
	{
		BANK.plcore.lastpl = Network.player;
		BANK.plcore.health = 0;
	}
	
	/// <summary>
	/// Shown on a refused peer just before the server closes its connection.
	/// </summary>
	[RPC]
	public virtual void sayno()
	{
		((SP_MP_DescText) GameObject.Find("bot_desc").GetComponent(typeof(SP_MP_DescText))).SetText("This server was started before you tried to connect...", 10, 4);
	}
	
	/// <summary>
	/// Created on first use by GetEvaluationDomain and then reused for every evaluation by this
	/// component.
	/// </summary>
	private UnityScript.Scripting.EvaluationDomain evaluationDomain = null;

	public virtual UnityScript.Scripting.EvaluationDomain GetEvaluationDomain()
	{
		return evaluationDomain ?? (evaluationDomain = new UnityScript.Scripting.EvaluationDomain());
	}
	
	/// <summary>
	/// Namespaces the evaluated expressions may use without qualification.
	/// </summary>
	public virtual string[] GetImports()
	{
		return new string[]{"UnityEngine", "System.Collections"};
	}
	
	public virtual System.Reflection.Assembly[] GetAssemblyReferences()
	{
		return EvalAssemblyReferences.Value;
	}
}
