/*
 * Drives a scripted game world through the Game harness and checks what players would see: HUD
 * text, movement, enemy AI, status effects, levelling, the day cycle, zones, sounds and visual
 * helpers. Each test builds a fresh world with Game.World, optionally passing a menu script, then
 * advances it with g.Run scripts of commands such as wait, hold, press, click, mouse, axis, hover
 * and screen. The screen command returns a text dump of what is drawn, which the assertions
 * search. Between runs the tests set state directly through Game.Player, Game.Teleport and the
 * shared BANK fields, so the order of these writes and waits decides what each assertion sees.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// The menu script types the name Alice. The player must start at the saved spawn (7, -17, 12)
	/// with 100 of 100 health, and the HUD inventory must be the very component held in BANK.inv.
	/// </summary>
	[Fact]
	public void TheWorldStartsWithTheSavedPlayerAndItsHud()
	{
		Game g = Game.World("type 1 Alice");
		string s = g.Run("screen");
		Assert.Contains("GUIText bar4: Singleplayer game started!", s);
		Assert.Contains("GUIText name and clock: Alice - 12:0", s);
		Assert.Equal(new Vector3(7, -17, 12), Game.Player.transform.position);
		Assert.Equal(100, Game.Player.health);
		Assert.Equal(100, Game.Player.maxHealth);
		Assert.Same(Game.Player.GetComponent<Inventaire>(), BANK.inv);
		// Dropping to 50 health and running one short step lets the HUD redraw. The bar is then
		// expected to be 632.5 pixels wide, while the stretch object keeps an x scale of 1.
		Game.Player.health = 50;
		g.Run("wait 0.1");
		Assert.Equal(632.5f, Game.Find<GUITexture>("health bar").pixelInset.width, 1);
		Assert.Equal(1f, GameObject.Find("health stretch").transform.localScale.x, 2);
	}

	[Fact]
	public void TheStatusLineKeepsPriorityAndTimesOut()
	{
		Game g = Game.World();
		g.Run("wait 10");
		// Going by the asserts, the second argument is seconds shown and the third a priority.
		// "minor" at priority 1 does not replace "important" at priority 3, and 2.1 seconds later
		// the 2-second text has cleared to empty.
		BANK.bot_desc.SetText("important", 2, 3);
		BANK.bot_desc.SetText("minor", 2, 1);
		Assert.Equal("important", Game.Find<GUIText>("bot_desc").text);
		g.Run("wait 2.1");
		Assert.Equal("", Game.Find<GUIText>("bot_desc").text);
		// The bar3 line keeps the first message and its red colour when a second message arrives
		// straight after it.
		BANK.barreobj.Message("first", Color.red);
		BANK.barreobj.Message("second", Color.white);
		Assert.Equal("first", Game.Find<GUIText>("bar3").text);
		Assert.Equal(Color.red, Game.Find<GUIText>("bar3").color);
	}

	[Fact]
	public void ThePlayerWalksJumpsAndSwitchesView()
	{
		Game g = Game.World();
		// Starting from z = 12, two seconds of W must end between 15.5 and 17.5.
		g.Run("hold W 2");
		Assert.InRange(Game.Player.transform.position.z, 15.5f, 17.5f);
		float y = Game.Player.transform.position.y;
		g.Run("press Space");
		Assert.True(Game.Player.transform.position.y > y);
		g.Run("wait 1.5");
		Assert.Equal(y, Game.Player.transform.position.y);
		// X switches to first person, which hides the Body renderer. Walking then moves the cam's
		// local y away from 1.
		g.Run("press X");
		Assert.True(BANK.fps);
		Assert.False(GameObject.Find("Body").renderer.enabled);
		g.Run("hold W 0.3");
		Assert.NotEqual(1f, GameObject.Find("cam").transform.localPosition.y);
		// Mouse Y held for half a second tilts the view, then X returns to third person. A second
		// of walking covers 2.1 to 2.4 units, and Graph keeps an x angle of 0.
		g.Run("axis Mouse Y 1\nwait 0.5\naxis Mouse Y 0\npress X");
		Assert.False(BANK.fps);
		float walked = Game.Player.transform.position.z;
		g.Run("hold W 1");
		Assert.InRange(Game.Player.transform.position.z - walked, 2.1f, 2.4f);
		Assert.Equal(0, GameObject.Find("Graph").transform.eulerAngles.x, 1);
		// With inInv set, holding W no longer moves the player.
		BANK.inv.inInv = true;
		float z = Game.Player.transform.position.z;
		g.Run("hold W 1");
		Assert.Equal(z, Game.Player.transform.position.z);
	}

	[Fact]
	public void SprintNeedsItsMastery()
	{
		Game g = Game.World();
		float z = Game.Player.transform.position.z;
		// Without the sprint preference, Shift leaves speedmult at 1. With it set to 420, Shift
		// gives 1.3, so the distance is bracketed at 1.25 to 1.35 times the plain walk.
		g.Run("hold LeftShift+W 1");
		float walked = Game.Player.transform.position.z - z;
		Assert.Equal(1f, BANK.moves.speedmult);
		PlayerPrefs.SetInt("sprint", 420);
		z = Game.Player.transform.position.z;
		g.Run("hold LeftShift+W 1");
		Assert.Equal(1.3f, BANK.moves.speedmult);
		Assert.InRange(Game.Player.transform.position.z - z, 1.25f * walked, 1.35f * walked);
	}

	[Fact]
	public void AnEnemyChasesHitsThroughArmourAndGivesUp()
	{
		Game g = Game.World();
		Game.Player.armor = 8;
		Game.Teleport(60, 55);
		AICore deer = Game.Find<AICore>("Deer");
		g.Run("wait 1.5");
		Assert.Same(Game.Player.gameObject, deer.target);
		Assert.True(Vector3.Distance(deer.transform.position, Game.Player.transform.position) <= 2.1f);
		// Health must fall in whole steps of 7, with integer division doing the rounding. At 86,
		// 100 - 7 * (14 / 7) = 86 holds; at 90, 100 - 7 * (10 / 7) = 93 fails.
		Assert.Equal(100 - 7 * ((100 - Game.Player.health) / 7), Game.Player.health);
		Assert.True(Game.Player.health < 100);
		// Back at spawn, one second is enough for the Deer to drop its target.
		Game.Teleport(7, 12);
		g.Run("wait 1");
		Assert.Null(deer.target);
	}

	[Fact]
	public void AnEnemyAlertsItsKindAndRegenerates()
	{
		Game g = Game.World();
		AICore a = Game.Find<AICore>("Thief");
		GameObject other = (GameObject)Object.Instantiate(a.gameObject, a.transform.position + new Vector3(8, 0, 0), Quaternion.identity);
		// A creature with a single waypoint keeps to it.
		other.GetComponent<AICore>().waypoints = new[] { other.transform.position };
		Game.Teleport(-60, 75);
		g.Run("wait 0.1");
		// Targeting the wounded Thief must hand the same target to its copy 8 units away within
		// 0.1 seconds.
		a.hp = 10;
		a.SetTarget(Game.Player.gameObject);
		g.Run("wait 0.1");
		Assert.Same(Game.Player.gameObject, other.GetComponent<AICore>().target);
		Game.Teleport(7, 12);
		// Both targets are cleared with the player away, and after 0.6 seconds an hp above 10
		// shows regeneration.
		a.target = null;
		other.GetComponent<AICore>().target = null;
		g.Run("wait 0.6");
		Assert.True(a.hp > 10);
		// Standing 5 units from the copy makes it take the player as its target again without
		// help.
		Game.Teleport(other.transform.position.x + 5, other.transform.position.z);
		g.Run("wait 0.1");
		Assert.Same(Game.Player.gameObject, other.GetComponent<AICore>().target);
	}

	[Fact]
	public void PlantSnareStunsAndHurtsBelowHalfHealth()
	{
		Game g = Game.World();
		AICore spider = Game.Find<AICore>("Forest Spider");
		// The spider is held still at 40 hp with spelltt at -100. Within 1.5 seconds the player
		// must be stunned, at health 50, with a snare clone present.
		spider.runspeed = 0;
		spider.hp = 40;
		spider.spelltt = -100;
		Game.Teleport(60, -55);
		g.Run("wait 1.5");
		Assert.True(Game.Player.isStun);
		Assert.Equal(50, Game.Player.health);
		Assert.NotNull(GameObject.Find("snare(Clone)"));
	}

	[Fact]
	public void ADeadEnemyDropsLootGivesExpAndRevivesOrDespawns()
	{
		Game g = Game.World();
		AICore deer = Game.Find<AICore>("Deer");
		AICore thief = Game.Find<AICore>("Thief");
		// Zeroing both hp values kills both enemies in one step. The screen reports the Deer's
		// exp, two it(Clone) items appear, and the player's exp equals both rewards added.
		deer.hp = 0;
		thief.hp = 0;
		string s = g.Run("wait 0.1\nscreen");
		Assert.Contains("You got " + deer.exp + " exp", s);
		Assert.True(deer.dead);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Item").Count(i => i.name == "it(Clone)"));
		Assert.Equal(deer.exp + thief.exp, Game.Player.exp);
		Vector3 died = deer.transform.position;
		// Twenty seconds later the Deer is revived at full hp, while the Thief has been removed,
		// as the final assert checks.
		g.Run("wait 20");
		Assert.False(deer.dead);
		Assert.Equal(deer.mhp, deer.hp);
		// The loot lies on the ground, so a hit on the revived Deer behind it passes over it.
		GameObject loot = GameObject.FindGameObjectsWithTag("Item").OrderBy(i => Vector3.Distance(i.transform.position, died)).First();
		// After two Constitution clicks, the player stands 1.2 units behind the loot nearest the
		// death spot, and the Deer stands 2 units ahead. One left click must take exactly 5 hp.
		g.Run("click Increase Constitution (HP)\nclick Increase Constitution (HP)");
		Game.Teleport(loot.transform.position.x, loot.transform.position.z - 1.2f);
		deer.transform.position = Game.Player.transform.position + new Vector3(0, 0, 2);
		g.Run("mouse 0");
		Assert.Equal(deer.mhp - 5, deer.hp);
		Assert.Null(GameObject.Find("Thief"));
	}

	[Fact]
	public void EnemiesShowTheirHealthAndFollowTheHour()
	{
		Game g = Game.World();
		Game.Teleport(-60, -72);
		string s = g.Run("wait 0.1\nscreen");
		Assert.Contains("Box: 120 / 120 Health", s);
		Assert.Contains("Label: Amber Zombie ( LvL: ", s);
		// At hour 22 the zombie's dmg is expected to be 20.
		BANK.dayobj.time = 22;
		g.Run("wait 0.1");
		Assert.Equal(20, Game.Find<AICore>("Amber Zombie").dmg);
		// After 5 seconds there is exactly one Deer(Clone). Twenty seconds on, one or two clones
		// lie within 10 units of the deer spawner.
		g.Run("wait 5");
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemyy"), e => e.name == "Deer(Clone)");
		g.Run("wait 20");
		Vector3 spawner = GameObject.Find("deer spawner").transform.position;
		Assert.InRange(GameObject.FindGameObjectsWithTag("Enemyy").Count(e => e.name == "Deer(Clone)" && Vector3.Distance(e.transform.position, spawner) <= 10), 1, 2);
	}

	[Fact]
	public void DeathBlackensTheScreenAndRespawnsAfterEightAndAHalfSeconds()
	{
		Game g = Game.World();
		// Setting exp to 10 lets the death be seen resetting it to 0.
		Game.Player.exp = 10;
		Game.Teleport(30, 40);
		Game.Player.Bleed(6);
		Game.Player.TakeDamage(500, Network.player, false);
		// One second after the lethal hit, with mouse 2 pressed, the saved posy is -17. The blood
		// overlay must be above half alpha, the first icon must read Dead, and the camera must
		// clear to a flat colour.
		string s = g.Run("wait 1\nmouse 2\nscreen");
		Assert.Equal(-17f, PlayerPrefs.GetFloat("posy"));
		Assert.NotNull(Game.Find<GUITexture>("b1").texture);
		Assert.Contains("You have been killed!", s);
		Assert.True(Game.Find<GUITexture>("bloods").color.a > 0.5f);
		Assert.NotNull(GameObject.Find("cross(Clone)"));
		Assert.Equal(0, Game.Player.exp);
		Assert.Equal("Dead", Game.Find<indive>("b1").nom);
		Assert.Equal(CameraClearFlags.Color, BANK.camer.clearFlags);
		// Nine seconds cover the 8.5-second respawn, which restores the spawn position and the
		// skybox.
		g.Run("wait 9");
		Assert.Equal(new Vector3(7, -17, 12), Game.Player.transform.position);
		Assert.Equal(CameraClearFlags.Skybox, BANK.camer.clearFlags);
	}

	[Fact]
	public void EffectsChangeTheBodyAndTheirIconsCompact()
	{
		Game g = Game.World();
		PlayerCore p = Game.Player;
		p.Bleed(6);
		// Slow 50 halves the 1.5 base speed to 0.75. After 3.1 seconds speed is back to 1.5, and
		// Bleed 6 has taken health from 100 to 90.
		p.Slow(50, 1);
		Assert.Equal(0.75f, p.maxSpeed);
		g.Run("wait 3.1");
		Assert.Equal(90, p.health);
		Assert.Equal(1.5f, p.maxSpeed);
		Assert.Equal("Bleeding", Game.Find<indive>("b1").nom);
		Assert.Equal(1f, Game.Find<GUITexture>("bleed overlay").color.a);
		g.Run("wait 3");
		Assert.Null(Game.Find<GUITexture>("b1").texture);
		// Stun disables BANK.inv for its one second.
		p.Stun(1);
		Assert.False(BANK.inv.enabled);
		g.Run("wait 1.1");
		Assert.True(BANK.inv.enabled);
		Assert.Equal(0f, Game.Find<GUITexture>("bleed overlay").color.a);
		// Fasten 30 gives 1.5 × 1.3 = 1.95. Learning(1, 0.5) takes expmult from 1 to 1.5, and
		// Vanish moves the player to layer 13 until it ends.
		p.Fasten(30, 1);
		Assert.Equal(1.95f, p.maxSpeed, 3);
		p.Learning(1, 0.5f);
		Assert.Equal(1.5f, p.expmult);
		p.Vanish(true, 1);
		Assert.Equal(13, p.gameObject.layer);
		// Unlocking the cursor lets hover reach slot b1 and show its duration tooltip.
		Screen.lockCursor = false;
		g.Run("hover b1");
		Assert.Contains("Label: Duration: 1 sec", g.Run("screen"));
		g.Run("wait 1.1");
		Assert.Equal(1f, p.expmult);
		Assert.Equal(0, p.gameObject.layer);
		// An icon moved down to a freed slot keeps its own start time.
		p.Slow(50, 1);
		g.Run("wait 0.5");
		p.Fasten(30, 2);
		g.Run("wait 1.7");
		Assert.Equal("Accelerated", Game.Find<indive>("b1").nom);
		Assert.NotNull(Game.Find<GUITexture>("b1").texture);
	}

	[Fact]
	public void EnoughExperienceOpensTheLevelUpChoice()
	{
		Game g = Game.World();
		// 22 exp is not enough for level 2, but one more point is. Constitution then gives 170 max
		// health, lvl 2 and mp 1, and clears exp. 79 more exp allows Intelligence to give 150 max
		// mana.
		Game.Player.GetExp(22);
		Assert.DoesNotContain("Level Up!", g.Run("wait 0.1\nscreen"));
		Game.Player.GetExp(1);
		string s = g.Run("wait 0.1\nscreen");
		Assert.Contains("Label: You just increased to lvl 2!", s);
		g.Run("click Increase Constitution (HP)");
		Assert.Equal(170, Game.Player.maxHealth);
		Assert.Equal(2, BANK.lvl);
		Assert.Equal(1, BANK.mp);
		Assert.Equal(0, Game.Player.exp);
		Game.Player.GetExp(79);
		g.Run("wait 0.1\nclick Increase Intelligence (Mana)");
		Assert.Equal(150, Game.Player.maxMana);
	}

	[Fact]
	public void NpcsShowTheirNameWalkTurnAndInvite()
	{
		Game g = Game.World();
		// Near Jade, the name label and the hold-F hint show, and Walker has moved past z 12.
		Game.Teleport(10, 13);
		string s = g.Run("wait 0.5\nscreen");
		Assert.Contains("Label: Jade", s);
		Assert.Contains("GUIText bot_desc: Hold F to talk / use Jade", s);
		Assert.True(GameObject.Find("Walker").transform.position.z > 12);
		// Beside the Hunter, it turns to face +z. Holding F then opens NPC number 2.
		Game.Teleport(-10, 14.5f);
		g.Run("wait 0.1");
		Assert.True(GameObject.Find("Hunter").transform.forward.z > 0.9f);
		g.Run("hold F 0.5");
		Assert.True(BANK.inv.inNPC);
		Assert.Equal(2, BANK.inv.NPCnb);
	}

	[Fact]
	public void PlacesChangeWithTheHour()
	{
		Game g = Game.World();
		Assert.False(GameObject.Find("door").collider.enabled);
		// At hour 22 the Watchman stands at z 30, with the night sky and crickets. The closed
		// place at (7, -19) reports its opening hour.
		BANK.dayobj.time = 22;
		g.Run("wait 0.1");
		Assert.Equal(30f, GameObject.Find("Watchman").transform.position.z);
		Assert.Equal("night", RenderSettings.skybox.name);
		Assert.Equal("crickets", GameObject.Find("ambient").audio.clip.name);
		Game.Teleport(7, -19);
		Assert.Contains("This place opens at 6:00", g.Run("wait 0.1\nscreen"));
		BANK.dayobj.time = 7;
		g.Run("wait 0.1");
		Assert.Equal("dawn", RenderSettings.skybox.name);
		Assert.Equal(12f, GameObject.Find("Watchman").transform.position.z);
		// Saving daytime 23 and rebuilding from g.Prefs puts the Watchman at z 30 with no wait.
		PlayerPrefs.SetFloat("daytime", 23);
		PlayerPrefs.Save();
		Game.World("", g.Prefs);
		Assert.Equal(30f, GameObject.Find("Watchman").transform.position.z);
	}

	[Fact]
	public void TimeOfDayRunsAndTorchesFlicker()
	{
		Game g = Game.World();
		// Forty seconds move the clock from 12 to about 13. The current time is also stored in the
		// daytime preference.
		g.Run("wait 40");
		Assert.InRange(BANK.dayobj.time, 12.9f, 13.1f);
		Assert.Equal("day", RenderSettings.skybox.name);
		Assert.InRange(GameObject.Find("torch").light.intensity, 1f, 4.5f);
		Assert.Equal(BANK.dayobj.time, PlayerPrefs.GetFloat("daytime"));
	}

	[Fact]
	public void ZonesGreetBuffAndHurt()
	{
		Game g = Game.World();
		Game.Teleport(7, 25);
		Assert.Contains("Entering Amber Forest", g.Run("wait 0.1\nscreen"));
		Assert.True(Game.Player.breat.active);
		Assert.Equal(0.05f, RenderSettings.fogDensity);
		Assert.False(BANK.dayobj.enabled);
		Assert.Equal("forest", Game.Player.audio.clip.name);
		Game.Teleport(7, 12);
		// Clearing the status line first keeps the entering message from blocking the leaving one.
		BANK.bot_desc.SetText("", 0, 0);
		Assert.Contains("Leaving Amber Forest", g.Run("wait 0.1\nscreen"));
		Assert.True(BANK.dayobj.enabled);
		// The campfire raises max health to 150 and shows a Campfire icon. One second elsewhere
		// returns it to 100, with health near 90.
		Game.Teleport(-10, -20);
		g.Run("wait 0.1");
		Assert.Equal(150, Game.Player.maxHealth);
		Assert.Equal("Campfire", Game.Find<indive>("b1").nom);
		Game.Teleport(20, -20);
		g.Run("wait 1");
		Assert.Equal(100, Game.Player.maxHealth);
		Assert.InRange(Game.Player.health, 90, 91);
	}

	[Fact]
	public void SoundsPlayNearThePlayer()
	{
		Game g = Game.World();
		// AutoP with 3 plays the death clip in a sound clone, and sonn plays "axe" through
		// univSound at 0.6. The clone is gone 3.1 seconds later.
		BANK.soundcenter.AutoP(3, 40, Game.Player.transform.position);
		GameObject s = GameObject.Find("sound(Clone)");
		Assert.Equal("death", s.audio.clip.name);
		Assert.True(s.audio.isPlaying);
		BANK.inv.sonn("Axe", Game.Player.transform.position + new Vector3(6, 0, 0));
		Assert.Equal("axe", BANK.univSound.clip.name);
		Assert.Equal(0.6f, BANK.univSound.volume, 3);
		g.Run("wait 3.1");
		Assert.Null(GameObject.Find("sound(Clone)"));
	}

	[Fact]
	public void VisualHelpersMoveHideAndFade()
	{
		Game g = Game.World();
		// Checked straight after load, before any wait runs.
		Assert.Equal(-20.42279f, GameObject.Find("rock").transform.position.y);
		Vector3 cloud = GameObject.Find("cloud").transform.position;
		Quaternion mill = GameObject.Find("windmill").transform.rotation;
		// Half a second after the flash, the points clone shows 12. The sparks' energy lies within
		// 0.01 to 10, the cloud has moved toward +x, the windmill has turned, and a wire cube and
		// sphere have been drawn.
		Game.Player.Textflash(false, 12, Game.Player.transform.position);
		GameObject pts = GameObject.Find("points(Clone)");
		ParticleEmitter sparks = GameObject.Find("sparks").particleEmitter;
		g.Run("wait 0.5");
		Assert.All(sparks.particles, p => Assert.InRange(p.energy, 0.01f, 10));
		Assert.NotNull(GameObject.Find("spark burst(Clone)"));
		Assert.Equal("12", pts.guiText.text);
		Assert.True(GameObject.Find("cloud").transform.position.x > cloud.x);
		Assert.NotEqual(mill, GameObject.Find("windmill").transform.rotation);
		Assert.Contains(Gizmos.drawn, d => d.StartsWith("WireCube"));
		Assert.Contains(Gizmos.drawn, d => d.StartsWith("WireSphere"));
		// At (300, 300) the roof and chimney hide within 6 seconds. Back at (-40, -30) the roof
		// shows again.
		Game.Teleport(300, 300);
		g.Run("wait 6");
		Assert.False(GameObject.Find("roof").renderer.enabled);
		Assert.False(GameObject.Find("chimney").renderer.enabled);
		Game.Teleport(-40, -30);
		g.Run("wait 4");
		Assert.True(GameObject.Find("roof").renderer.enabled);
		Assert.Null(GameObject.Find("points(Clone)"));
		// 3725 seconds is 1 h 2 min 5 s. With hours the result is 01:02:05; without them the
		// minutes run past 60 as 62:05.
		Assert.Equal("01:02:05", new timetranslator().SecToTime(3725, true));
		Assert.Equal("62:05", new timetranslator().SecToTime(3725, false));
	}

	[Fact]
	public void TheHeadWearsTheFacePictureButNotInFirstPerson()
	{
		// The menu script loads face2.png from the repository's example faces as a file URL. The
		// head takes that texture and is hidden in first person.
		string face = "file://" + System.IO.Path.Combine(Game.Repo, "example", "faces", "face2.png");
		Game g = Game.World("click Change Face\ntype 1 " + face + "\nclick Back to menu\nwait 1");
		GameObject head = GameObject.Find("Head");
		Assert.Equal("face2", head.renderer.material.mainTexture.name);
		g.Run("press X");
		Assert.False(head.renderer.enabled);
	}
}
