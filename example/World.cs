/*
 * Builds the "TestMap_1" world in code: the HUD, the managers, the prefabs that Engine.Prefab
 * registers, the player prefab, and the NPCs, zones, enemies and scenery. The order matters,
 * because the Herb, wall and chest prefabs must exist before PlayerPrefab wires them into
 * Inventaire and before enemies take the Herb as loot. Tutorial runs World first and then edits
 * objects it finds by name. Helpers such as V, Box, Anims, Npc, Chest, Enemy, Marker and Points
 * build the shapes that repeat.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The world scenes "TestMap_1" and "tutoriel": the HUD, the managers, the player prefab and what
/// stands around the spawn point (see README for where each thing is).
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The y value is fixed at -17. Terrain is centred at -19 with a height of 2, so its top is at
	/// -18 and every V point stands 1 unit above the ground.
	/// </summary>
	static Vector3 V(float x, float z) { return new Vector3(x, -17, z); }

	/// <summary>
	/// These clips carry only a name and a length.
	/// </summary>
	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }
	static Material Mat(string name) { return new Material { name = name }; }

	/// <summary>Trigger zones stand on the Ignore Raycast layer, so rays pass through them.</summary>
	static T Box<T>(GameObject g, Vector3 size, bool trigger) where T : Collider
	{
		T c = g.AddComponent<T>();
		c.isTrigger = trigger;
		// Only trigger colliders move layer; solid colliders keep theirs.
		if (trigger) g.layer = Physics.IgnoreRaycastLayer;
		// Only a BoxCollider uses size. Sphere and capsule callers pass Vector3.one and set the
		// radius afterwards if they need to.
		if (c is BoxCollider) ((BoxCollider)(Collider)c).size = size;
		return c;
	}

	static Animation Anims(GameObject g, params string[] clips)
	{
		Animation a = g.AddComponent<Animation>();
		// "Death" lasts 1.5 s and every other clip 0.6 s. Idle, Walk and Run loop while the rest
		// play once, so "Hit" is 0.6 s played once.
		foreach (string c in clips)
			a.AddClip(new AnimationClip { length = c == "Death" ? 1.5f : 0.6f, wrapMode = c == "Idle" || c == "Walk" || c == "Run" ? WrapMode.Loop : WrapMode.Once }, c);
		return a;
	}

	static GUITexture Hud(string name, float x, float y, Rect inset) { return Picture(name, x, y, inset); }

	static void World()
	{
		// HUD
		Add<guiGlobal>(Hud("health bar", 0.01f, 0.02f, new Rect(0, 0, 1265, 12)).gameObject, b => b.type = barre.Health);
		Add<guiGlobal>(Hud("mana bar", 0.01f, 0.04f, new Rect(0, 0, 1185, 12)).gameObject, b => b.type = barre.Mana);
		Add<guiGlobal>(Hud("bleed overlay", 0.5f, 0.5f, new Rect(-512, -384, 1024, 768)).gameObject, b => b.type = barre.Bleed);
		Add<nomsp>(Text("name and clock", 0.02f, 0.98f).gameObject, null);
		Text("bar1", 0.02f, 0.2f); Text("bar2", 0.02f, 0.17f); Text("bar3", 0.02f, 0.14f);
		Add<barrestat>(Text("bar4", 0.02f, 0.11f).gameObject, b => b.id = 4);
		Add<SP_MP_DescText>(Text("bot_desc", 0.5f, 0.05f).gameObject, null);
		Hud("bloods", 0.5f, 0.5f, new Rect(-512, -384, 1024, 768));
		GameObject fx = Make("effects", null, Vector3.zero);
		Effects effects = Add<Effects>(fx, null);
		GUITexture[] slots = new GUITexture[5];
		for (int i = 0; i < 5; i++)
		{
			// The five slots run across x 0.75, 0.80, 0.85, 0.90 and 0.95 at y 0.9.
			slots[i] = Hud("b" + (i + 1), 0.75f + 0.05f * i, 0.9f, new Rect(-16, -16, 32, 32));
			Add<indive>(slots[i].gameObject, null);
		}
		// Slots go into b1 to b5 in order.
		effects.b1 = slots[0]; effects.b2 = slots[1]; effects.b3 = slots[2]; effects.b4 = slots[3]; effects.b5 = slots[4];
		foreach (FieldInfo f in typeof(Effects).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(effects, Art(f.Name));
		Add<showtt>(Make("usage delay", null, Vector3.zero), null);
		Add<pointsflash>(Hud("mastery points", 0.95f, 0.1f, new Rect(-16, -16, 32, 32)).gameObject, null);
		Add<hideonfps>(Hud("crosshair", 0.5f, 0.5f, new Rect(-8, -8, 16, 16)).gameObject, null);
		guiiconitem icons = Add<guiiconitem>(Make("icons", null, Vector3.zero), null);
		foreach (FieldInfo f in typeof(guiiconitem).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(icons, Art(f.Name));
		GameObject mastery = Make("masteries", null, Vector3.zero);
		masteriesprint m = Add<masteriesprint>(mastery, null);
		foreach (FieldInfo f in typeof(masteriesprint).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(m, Art(f.Name));

		// Managers
		GameObject sun = Make("Sun", null, new Vector3(0, 100, 0));
		Add<Light>(sun, null);
		Add<NetworkView>(sun, null);
		Add<daymanager>(sun, d => { d.day = Mat("day"); d.twilight = Mat("twilight"); d.night = Mat("night"); d.dawn = Mat("dawn"); });
		GameObject sounds = Make("Soundmaster", null, Vector3.zero);
		Add<NetworkView>(sounds, null);
		// plain is a registered prefab: an AudioSource that SimpleDes removes after 3, handed to
		// Soundmaster.
		GameObject plain = Engine.Prefab(Make("sound", null, Vector3.zero));
		Add<AudioSource>(plain, null);
		Add<SimpleDes>(plain, d => d.time = 3);
		// The order of soundlist fixes the indices: axe 0, fist 1, sword 2, death 3, fireball 4,
		// explosion 5. Enemy's deathSound = 3 and the fireball's soundOnStart 4 and soundOnHit 5
		// point into this list.
		Add<Soundmaster>(sounds, s => { s.plain = plain; s.soundlist = new[] { Clip("axe", 0.5f), Clip("fist", 0.5f), Clip("sword", 0.5f), Clip("death", 1), Clip("fireball", 1), Clip("explosion", 1) }; });
		GameObject univ = Make("univSound", null, Vector3.zero);
		// The universal sound loops (chopping) until Inventaire.stopSon ends it.
		Add<AudioSource>(univ, a => a.loop = true);
		Add<playS>(univ, null);
		GameObject ambient = Make("ambient", null, Vector3.zero);
		Add<AudioSource>(ambient, null);
		// Hours 21 and 6 are the same night and day switch used by changeplacehour, blockontime
		// and daynightAI below.
		Add<aw>(ambient, a => { a.daysound = Clip("birds", 30); a.nightsound = Clip("crickets", 30); a.nightHour = 21; a.dayHour = 6; });
		GameObject market = Make("market", null, Vector3.zero);
		Add<NetworkView>(market, null);
		Add<grandmarche>(market, null);
		// One Herb prefab serves as every enemy's loot, as the herb spawner's item and as
		// Inventaire.it2.
		GameObject it = ItemPrefab("Herb");
		GameObject wall = Engine.Prefab(Make("WoodWall", null, Vector3.zero));
		// The wall is 3×3×0.4 with its box centre raised by 0.5.
		Box<BoxCollider>(wall, new Vector3(3, 3, 0.4f), false).center = new Vector3(0, 0.5f, 0);
		Add<MeshRenderer>(wall, null);
		Add<NetworkView>(wall, null);
		Add<propshp>(wall, null);
		// Chest builds a scene object that then becomes the prefab. The chest that stands in the
		// world is a separate call at V(26, 12).
		GameObject chest = Engine.Prefab(Chest("Chest", Vector3.zero));
		Add<propshp>(chest, null);
		Add<propsload>(Make("props", null, Vector3.zero), p => { p.woodwall1 = wall; p.chest1 = chest; });
		Add<unloadFar>(Make("unloadFar", null, Vector3.zero), null);
		GameObject mods = Engine.Prefab(Make("Mods", null, Vector3.zero));
		Add<Mods>(mods, null);
		Add<modspawn>(Make("modspawn", null, Vector3.zero), s => s.modobj = mods);

		GameObject ground = Make("Terrain", null, new Vector3(0, -19, 0));
		// The ground is 1000×2×1000 centred at y -19.
		Box<BoxCollider>(ground, new Vector3(1000, 2, 1000), false);

		// The player prefab is built here, after the Herb, wall and chest prefabs it references.
		GameObject player = PlayerPrefab(false, it, wall, chest);
		Add<spawnpl>(Make("spawn", null, V(7, 12)), s => s.player = player);

		// Around the spawn point
		Npc("Jade", 1, V(10, 15), "Welcome, traveller.", "Talk to me when you start your journey.");
		// Each quest giver's NPC id equals the questPassed number given to its Marker, such as
		// Hunter 2 and Guard 3.
		NPCcore hunter = Npc("Hunter", 2, V(-10, 12), "The deer eat our crops.", "Kill five of them.");
		Add<NPCturntoplayer>(hunter.gameObject, t => t.sightrad = 10);
		Marker(hunter.gameObject, 2, Quest.DeerKiller);
		Marker(Npc("Guard", 3, V(-16, 12), "Thieves roam the roads.", "").gameObject, 3, Quest.PeskyBandits);
		Marker(Npc("Master", 4, V(-22, 12), "The way of the warrior is long.", "").gameObject, 4, Quest.WayOfTheWarrior1);
		Npc("Priest", 7, V(-28, 12), "The dead walk at night.", "");
		Npc("Nashor", 5, V(-34, 12), "You found me in the Forest of Amber.", "");
		// Merchant has id 8, the number Inventaire's NPC screen checks before it shows the market.
		Npc("Merchant", 8, V(20, 12), "The market of the realm.", "Buy, sell, and take what you are owed.");
		Chest("Chest", V(26, 12));
		GameObject tree = Make("Tree", null, V(32, 12));
		// The tree carries the NPC tag and an NPCcore like a person. Its treerespawn component is
		// what makes Inventaire offer "Cut" and give a Log.
		tree.tag = "NPC";
		Add<MeshRenderer>(tree, null);
		Add<MeshCollider>(tree, null);
		Add<NetworkView>(tree, null);
		Add<NPCcore>(tree, n => n.nome = "Tree");
		Add<treerespawn>(tree, null);
		NPCcore watch = Npc("Watchman", 6, V(38, 12), "I keep the gate by day and the tavern by night.", "");
		// The Watchman stands at (38, 12) from hour 6 and at (38, 30) from hour 21.
		Add<changeplacehour>(watch.gameObject, c => { c.dayHour = 6; c.nightHour = 21; c.dayPlace = Make("watch day", null, V(38, 12)).transform; c.nightPlace = Make("watch night", null, V(38, 30)).transform; });
		GameObject walker = Npc("Walker", 9, V(44, 12), "Nice day for a walk.", "").gameObject;
		Add<NavMeshAgent>(walker, a => a.speed = 2);
		// The Walker is given a second destination 12 units further along z.
		walker.GetComponent<NPCcore>().dest2 = V(44, 24);
		GameObject door = Make("door", null, V(7, -20));
		Box<BoxCollider>(door, new Vector3(4, 4, 1), false);
		// The door is a solid box that blockontime blocks at night, between hours 21 and 6.
		Add<blockontime>(door, b => { b.blockAtNight = true; b.dayHour = 6; b.nightHour = 21; });
		GameObject torch = Make("torch", null, V(12, 8));
		Add<Light>(torch, null);
		Add<torcheflickr>(torch, null);

		GameObject zone = Make("Amber Forest", null, V(7, 28));
		zone.tag = "Zone";
		// Each zone has the "Zone" tag and a trigger box, which Box puts on the Ignore Raycast
		// layer.
		Box<BoxCollider>(zone, new Vector3(10, 4, 10), true);
		Add<Greeting>(zone, g => { g.ville = "Amber Forest"; g.activateBreathe = true; g.fog = 5; g.music = Clip("forest", 60); g.skyChange = Mat("forest sky"); });
		GameObject camp = Make("Campfire", null, V(-10, -20));
		camp.tag = "Zone";
		Box<BoxCollider>(camp, new Vector3(6, 4, 6), true);
		// The campfire buff adds 50 health under buff id 1.
		Add<GiveBonusStats>(camp, b => { b.bonusHealth = 50; b.bonusHR2 = 1; b.buffid = 1; b.buffname = "Campfire"; });
		GameObject fire = Make("Fire pit", null, V(20, -20));
		fire.tag = "Zone";
		Box<BoxCollider>(fire, new Vector3(6, 4, 6), true);
		// The fire pit deals 10 damage per second to whatever stands in its trigger.
		Add<Hurtzone>(fire, h => h.dmgPerSec = 10);

		GameObject deer = Enemy("Deer", V(60, 60), 60, 8, it);
		// The Deer patrols three points: its spawn, 10 units along z, then 10 units along x.
		deer.GetComponent<AICore>().waypoints = new[] { V(60, 60), V(60, 70), V(70, 70) };
		Enemy("Massive Deer", V(80, 80), 150, 15, it);
		AICore thief = Enemy("Thief", V(-60, 60), 80, 10, it).GetComponent<AICore>();
		// The Thief picks random waypoints 2 to 4 seconds apart. Enemy also gives it
		// AutoD.reviveafter = false, so it is the only enemy that does not revive.
		thief.useRandomWp = true; thief.randomWpRange = 5; thief.randomWpDelayMin = 2; thief.randomWpDelayMax = 4; thief.randomWpMaxDistance = 10;
		GameObject snare = Engine.Prefab(Make("snare", null, Vector3.zero));
		Add<SimpleDes>(snare, d => d.time = 2);
		AICore spider = Enemy("Forest Spider", V(60, -60), 100, 12, it).GetComponent<AICore>();
		spider.AISpell = AISpells.PlantSnare;
		spider.plantsnareobj = snare;
		// The day vector starts with the same hp 120 and damage 12 passed to Enemy. The night
		// vector raises these to 200 and 20.
		Add<daynightAI>(Enemy("Amber Zombie", V(-60, -60), 120, 12, it), d => { d.dayHour = 6; d.nightHour = 21; d.daySt = new Vector4(120, 12, 1, 6); d.nightSt = new Vector4(200, 20, 1.5f, 8); });
		Enemy("Forest's Spirit", V(-80, 80), 300, 25, it);
		// A second Deer, built at the origin, becomes the spawner's prefab. The spawner keeps 2
		// deer within 10 units and works every 5.
		GameObject deerPrefab = Engine.Prefab(Enemy("Deer", Vector3.zero, 60, 8, it));
		Add<enemyspawner>(Make("deer spawner", null, V(100, 100)), s => { s.enemy = deerPrefab; s.enemyname = "Deer"; s.enemiesa = 2; s.range = 10; s.interval = 5; });
		Add<itemspawner>(Make("herb spawner", null, V(0, -40)), s => { s.it = it; s.spawninterval = 10; s.range = 3; });

		// The house holds a roof 3 units up, and the chimney hangs under the roof, so moving the
		// house moves both.
		GameObject roof = Make("roof", Make("house", null, V(-40, -40)).transform, new Vector3(0, 3, 0));
		Add<MeshRenderer>(roof, null);
		Add<MeshRenderer>(Make("chimney", roof.transform, new Vector3(1, 1, 0)), null);
		GameObject sparks = Make("sparks", null, V(12, 8));
		// The sparks sit at the torch's position, V(12, 8).
		Add<ParticleEmitter>(sparks, e => { e.minEnergy = 5; e.maxEnergy = 20; e.minEmission = 5; e.maxEmission = 10; });
		GameObject burst = Engine.Prefab(Make("spark burst", null, Vector3.zero));
		Add<SimpleDes>(burst, d => d.time = 1);
		// Each spark burst is a prefab that SimpleDes removes after 1.
		Add<findcollideparticles>(sparks, f => f.explosionObject = burst.transform);
		Add<rotater>(Make("windmill", null, V(50, 0)), null);
		Add<simpleoverotate>(Make("cloud", null, new Vector3(0, 40, 0)), s => { s.tr = new Vector3(1, 0, 0); s.ro = new Vector3(0, 10, 0); s.speed = 1; });
		Add<quickfix>(Make("rock", null, new Vector3(5, -16, 5)), null);
		// The area gizmo covers 200×10×200 around V(0, 0).
		Add<EditorGuizmos>(Make("area", null, V(0, 0)), g => g.size = new Vector3(200, 10, 200));
	}

	static void Tutorial()
	{
		// The full world is built first, and the lines below find "Terrain" and "herb spawner" by
		// name. If World renames either one, Find returns null and these lines fail.
		World();
		// The tutorial's ground ends 20 units ahead of the spawn point, above the fall zone.
		GameObject ground = GameObject.Find("Terrain");
		// The ground now spans x -3 to 17 and z -8 to 32. From the spawn at z 12 that leaves 20
		// units ahead.
		ground.transform.position = new Vector3(7, -19, 12);
		ground.GetComponent<BoxCollider>().size = new Vector3(20, 2, 40);
		// No Herbs spawn off that ground: one falling into the fall zone would put the player back.
		UnityEngine.Object.Destroy(GameObject.Find("herb spawner"));
		Add<tutorialscript>(Make("tutorial", null, Vector3.zero), null);
		// The fall trigger is 400×400 and sits at y -60, far below the shortened ground.
		GameObject fall = Make("fall", null, new Vector3(7, -60, 12));
		Box<BoxCollider>(fall, new Vector3(400, 2, 400), true);
		Add<tutoFall>(fall, null);
	}

	static GameObject ItemPrefab(string item)
	{
		// Every dropped item is an object named "it" with the "Item" tag. itemfloor's item string
		// is what makes it a Herb.
		GameObject it = Engine.Prefab(Make("it", null, Vector3.zero));
		it.tag = "Item";
		// A dropped item falls and lies on the ground, below the height a hit is aimed at.
		Box<SphereCollider>(it, Vector3.one, false).radius = 0.3f;
		Add<Rigidbody>(it, null);
		Add<NetworkView>(it, null);
		Add<itemfloor>(it, f => f.item = item);
		return it;
	}

	static NPCcore Npc(string name, int id, Vector3 at, string desc, string desc2)
	{
		GameObject g = Make(name, null, at);
		g.tag = "NPC";
		Box<CapsuleCollider>(g, Vector3.one, false);
		Add<MeshRenderer>(g, null);
		Add<simpleisvisNPC>(g, null);
		Anims(g, "Idle", "Walk");
		Add<AudioSource>(g, null);
		// NPCcore is added last and returned so callers can attach more to the same object.
		return Add<NPCcore>(g, n => { n.nome = name; n.id = id; n.desc = desc; n.desc2 = desc2; });
	}

	static void Marker(GameObject npc, int questPassed, Quest active)
	{
		// The marker hangs 3 units above the NPC as its child.
		GameObject m = Make("marker", npc.transform, new Vector3(0, 3, 0));
		Add<MeshRenderer>(m, null);
		// The marker gets one quest number for yellow and one Quest for blue, with a material for
		// each.
		Add<qic>(m, q => { q.questsToYellow = new[] { questPassed }; q.questsToBlue = new[] { active }; q.jaune = Mat("yellow"); q.bleu = Mat("blue"); });
	}

	static GameObject Chest(string name, Vector3 at)
	{
		GameObject g = Make(name, null, at);
		g.tag = "NPC";
		// The chest box is 1×1.2×1, lowered by 0.4.
		Box<BoxCollider>(g, new Vector3(1, 1.2f, 1), false).center = new Vector3(0, -0.4f, 0);
		Add<MeshRenderer>(g, null);
		Add<NetworkView>(g, null);
		Add<NPCcore>(g, n => { n.nome = "Chest"; n.desc = "A chest keeps four things."; });
		Add<chestprop>(g, null);
		return g;
	}

	static GameObject Enemy(string name, Vector3 at, int hp, int dmg, GameObject loot)
	{
		GameObject g = Make(name, null, at);
		g.tag = "Enemyy";
		Box<CapsuleCollider>(g, Vector3.one, false);
		Add<MeshRenderer>(g, null);
		Anims(g, "Idle", "Walk", "Hit", "Death", "AISpell");
		Add<NetworkView>(g, null);
		Add<NavMeshAgent>(g, null);
		// Every enemy revives except one named exactly "Thief".
		Add<AutoD>(g, a => a.reviveafter = name != "Thief");
		Add<AICore>(g, a =>
		{
			a.nom = name; a.hp = hp; a.dmg = dmg; a.atkSpeed = 1; a.speed = 2; a.runspeed = 5;
			a.detectionRange = 10; a.atkRange = 2; a.loseRange = 25; a.alertr = 15; a.regenn = 5;
			// deathSound 3 is "death" in Soundmaster's list, and the only loot is the prefab
			// passed in.
			a.timetores = 20; a.deathSound = 3; a.loots = new[] { loot };
		});
		return g;
	}

	/// <summary>
	/// The player prefab that spawnpl instantiates; the clone prefab is the same body with
	/// PlayerCore.clone set.
	/// </summary>
	static GameObject PlayerPrefab(bool clone, GameObject it, GameObject wall, GameObject chest)
	{
		GameObject p = Engine.Prefab(Make(clone ? "Clone" : "Player", null, Vector3.zero));
		p.tag = "Player";
		Box<CapsuleCollider>(p, Vector3.one, false);
		Add<Rigidbody>(p, null);
		Anims(p, "Idle", "Walk", "Run", "Hit");
		Add<AudioSource>(p, null);
		Add<NetworkView>(p, null);

		// Camera is a pivot 6 units behind the body, and cam sits 1 unit above it. targs is 6
		// forward of the pivot, which is the body's origin.
		GameObject camera = Make("Camera", p.transform, new Vector3(0, 0, -6));
		GameObject cam = Make("cam", camera.transform, new Vector3(0, 1, 0));
		Camera c = Add<Camera>(cam, null);
		GameObject targs = Make("targs", camera.transform, new Vector3(0, 0, 6));
		string[] names = { "Front", "Right", "Left", "FrontI", "RightI", "LeftI", "LeftC", "RightC" };
		Vector3[] at = { new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(-1, 0, 1), new Vector3(0, 0, -1), new Vector3(1, 0, -1), new Vector3(-1, 0, -1), new Vector3(-1, 0, 0), new Vector3(1, 0, 0) };
		// The eight targets sit at unit offsets around targs: ahead (z +1), behind (the "I" names,
		// z -1) and to each side (the "C" names, z 0).
		for (int i = 0; i < names.Length; i++) Make(names[i], targs.transform, at[i]);
		GameObject graph2 = Make("Graph2", p.transform, Vector3.zero);
		GameObject graph = Make("Graph", graph2.transform, Vector3.zero);
		Make("colldetect", graph.transform, new Vector3(0, 0, 0.3f));
		// A hit that reaches this collider behind the body, before the body itself, is a backstab.
		Box<BoxCollider>(Make("back", graph.transform, new Vector3(0, 0, -0.5f)), new Vector3(0.8f, 1.2f, 0.2f), false);
		GameObject parts = Make("GraphicParts", graph.transform, Vector3.zero);
		Add<invisifps>(Make("Body", parts.transform, Vector3.zero), null).gameObject.AddComponent<MeshRenderer>();
		GameObject hand = Make("hand", parts.transform, new Vector3(0.4f, 0, 0.3f));
		if (!clone)
		{
			cam.tag = "MainCamera";
			Add<HeadBob>(cam, null);
			Add<viseur>(Make("sight", cam.transform, new Vector3(0, 0, 2)), null).gameObject.AddComponent<MeshRenderer>();
			// In first person cam stands at eye height (fpsp + HeadBob's midpoint 1) and looks level
			// at fpst, which updown raises and lowers.
			GameObject fpst = Make("fpst", graph.transform, new Vector3(0, -0.4f, 5));
			// With min and max both 3, updown has a range of zero.
			Add<updown>(fpst, u => { u.enabled2 = true; u.min = 3; u.max = 3; u.sensi = 2; });
			Add<CameraTurn>(camera, t => { t.oooo = p.transform; t.gr = graph; t.fpsp = Make("fpsp", graph.transform, new Vector3(0, -0.4f, 0.3f)).transform; t.fpst = fpst.transform; });
			Add<Move>(graph, null);
			Add<NetworkView>(graph, null);
			GameObject head = Make("Head", parts.transform, new Vector3(0, 0.8f, 0));
			Add<MeshRenderer>(head, null);
			Add<NetworkView>(head, null);
			Add<facechange>(head, null);
			Add<fighterpath>(Make("fighter", parts.transform, Vector3.zero), f => f.path = "Assassin");
		}
		else c.enabled = false;
		GameObject breath = Make("breath", p.transform, new Vector3(0, 0.8f, 0.3f));
		Add<ParticleEmitter>(breath, null);
		// breath starts inactive and is handed to PlayerCore as breat.
		breath.SetActive(false);

		Inventaire inv = Add<Inventaire>(p, null);
		foreach (FieldInfo f in typeof(Inventaire).GetFields())
		{
			// This reflects over Inventaire's GameObject fields whose names end in "obj".
			// cloneobj, manasoldierobj and NPCobj are skipped because they are not held models;
			// NPCobj holds the NPC that OnGUI shows.
			if (f.FieldType != typeof(GameObject) || !f.Name.EndsWith("obj") || f.Name == "cloneobj" || f.Name == "manasoldierobj" || f.Name == "NPCobj") continue;
			// The "obj" suffix is cut off, so a field named Axeobj would make a hidden "Axe" under
			// the hand with a Hit clip.
			string item = f.Name.Substring(0, f.Name.Length - 3);
			// Helmets, chestplates, boots and Death_Toll hang from GraphicParts; everything else
			// hangs from the hand.
			bool armour = item.Contains("Helmet") || item.Contains("Chestplate") || item.Contains("Boots") || item == "Death_Toll";
			GameObject o = Make(item, armour ? parts.transform : hand.transform, Vector3.zero);
			Add<MeshRenderer>(o, null);
			if (!armour) Anims(o, "Hit");
			o.SetActive(false);
			f.SetValue(inv, o);
		}
		inv.grapp = graph.transform;
		inv.slothand = hand.transform;
		inv.it2 = it; inv.wwallp = wall; inv.chestp = chest;
		inv.nosound = Clip("none", 0); inv.fistsound = Clip("fist", 0.5f); inv.swordsound = Clip("sword", 0.5f); inv.axesound = Clip("axe", 0.5f);
		inv.choppingsound = Clip("chop", 0.5f); inv.minningsound = Clip("mine", 0.5f);
		Add<QuestScript>(p, null);
		// The clone's first frame keeps it where SummonClone puts it (deadtt is past only at a respawn).
		PlayerCore core = Add<PlayerCore>(p, pc => { pc.clone = clone; pc.breat = breath; pc.deadtt = clone ? float.PositiveInfinity : 0; });
		Add<guihpbar>(p, null);
		// The clone stops here, without the puppet latch, the bars, the prefabs or a cloneobj of
		// its own.
		if (clone) return p;

		Add<puppetlatch>(p, null);
		GameObject stretch = Make("health stretch", p.transform, new Vector3(0.2f, 0.1f, 0));
		stretch.transform.localScale = new Vector3(2, 1, 1);
		Add<simplestretch>(stretch, null);
		GameObject manaRow = Make("mana icons", p.transform, new Vector3(0.3f, 0.1f, 0));
		for (int i = 1; i <= 10; i++)
		{
			// Ten icons named "1" to "10" are spaced 0.02 apart along x.
			GameObject icon = Make("" + i, manaRow.transform, new Vector3(i * 0.02f, 0, 0));
			Add<SpriteRenderer>(icon, null);
			Add<manaicons>(icon, null);
		}

		core.croix = Engine.Prefab(Make("cross", null, Vector3.zero));
		Add<SimpleDes>(core.croix, d => d.time = 10);
		core.mlglvlup = Engine.Prefab(Make("level up", null, Vector3.zero));
		Add<SimpleDes>(core.mlglvlup, d => d.time = 3);
		// The three point colours are red, green and yellow.
		core.ptsPrefab = Points(new Color(0.8f, 0, 0, 1));
		core.ptsPrefab2 = Points(new Color(0, 0.8f, 0, 1));
		core.ptsPrefab3 = Points(new Color(0.8f, 0.8f, 0, 1));
		inv.cloneobj = PlayerPrefab(true, it, wall, chest);
		GameObject puppet = Engine.Prefab(Make("Puppet", null, Vector3.zero));
		Box<CapsuleCollider>(puppet, Vector3.one, false);
		Anims(puppet, "Hit");
		Add<NetworkView>(puppet, null);
		GameObject pcam = Make("puppet cam", puppet.transform, new Vector3(0, 2, -4));
		// The puppet's camera is added inside the initializer and then turned off with its object.
		Add<Puppet>(puppet, q => q.cam = Add<Camera>(pcam, null));
		pcam.SetActive(false);
		inv.puppet = puppet;
		GameObject ball = Engine.Prefab(Make("Fireball", null, Vector3.zero));
		Box<SphereCollider>(ball, Vector3.one, true);
		Add<Rigidbody>(ball, r => r.useGravity = false);
		Add<NetworkView>(ball, null);
		// Sounds 4 and 5 are "fireball" and "explosion" in Soundmaster's list.
		Add<SimpleDamageProjectile>(ball, s => { s.damage = 40; s.speed = 15; s.lifetime = 4; s.breakUponColl = true; s.soundOnStart = 4; s.soundOnHit = 5; s.volume = 20; s.volume2 = 20; });
		inv.fireballproj = ball;
		return p;
	}

	static GameObject Points(Color color)
	{
		GameObject g = Engine.Prefab(Make("points", null, Vector3.zero));
		// A Points prefab has the "dgui" tag and a GUIText that ptsfloat colours.
		g.tag = "dgui";
		Add<GUIText>(g, null);
		Add<ptsfloat>(g, f => f.color = color);
		return g;
	}
}
