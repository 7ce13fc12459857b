/*
 * Checks that a save restores the world on the next start, when saving is blocked, how mods from
 * the sfmods folders run, hosting the world as server, and quest markers. A reload passes the
 * earlier Game's Prefs file to Game.World, so what one session wrote is what the next one reads.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveModsNetworkTests
{
	[Fact]
	public void ASaveBringsEverythingBackOnTheNextStart()
	{
		Game g = Game.World();
		Game.Teleport(20, 30);
		BANK.inv.slot5 = "Axe";
		BANK.inv.Spawnprop("WoodWall", new Vector3(30, -17, 30), Quaternion.identity);
		BANK.questobj.deerKilled = 2;
		// mouse 2 saves; the saved y is -16 though Teleport puts the player at -17, and the reload
		// puts them back at -17.
		string s = g.Run("wait 0.1\nmouse 2\nscreen");
		Assert.Contains("Your game was saved", s);
		Assert.Contains("Game Saved", s);
		Assert.Equal(-16f, PlayerPrefs.GetFloat("posy"));
		float daytime = PlayerPrefs.GetFloat("daytime");
		// Holding Escape for about three seconds returns to the menu.
		g.Run("hold Escape 3.2\nwait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
		g = Game.World("", g.Prefs);
		Assert.Equal(new Vector3(20, -17, 30), Game.Player.transform.position);
		Assert.Equal("Axe", BANK.inv.slot5);
		Assert.Equal(2, BANK.questobj.deerKilled);
		Assert.NotNull(GameObject.Find("WoodWall(Clone)"));
		Assert.True(BANK.dayobj.time > daytime);
	}

	[Fact]
	public void AutosaveAndNoSaveWithModsOrInTheTutorial()
	{
		Game g = Game.World();
		Game.Teleport(20, 30);
		// Moving the autosave time half a second ahead makes it fire within the 0.6-second wait.
		Game.Player.savet = Time.fixedTime + 0.5f;
		string s = g.Run("wait 0.6\nscreen");
		Assert.Contains("Your game was autosaved", s);
		Assert.Contains("Game Autosaved", s);
		Assert.Equal(20f, PlayerPrefs.GetFloat("posx"));
		// While modsloaded is 1, and later in the tutorial, saving leaves posx at its last value.
		BANK.modsloaded = 1;
		Game.Teleport(40, 30);
		g.Run("mouse 2");
		Assert.Equal(20f, PlayerPrefs.GetFloat("posx"));
		BANK.modsloaded = 0;
		g = new Game();
		g.Run("wait 1\nclick Yes (recommended)\nwait 1");
		Game.Teleport(40, 30);
		Assert.Contains("Cannot save while in tutorial!", g.Run("mouse 2\nscreen"));
		Assert.Equal(7f, PlayerPrefs.GetFloat("posx"));
		g.Run("hold Escape 3.2\nwait 1\nclick SinglePlayer\nwait 2.5");
		Assert.Equal(Quest.StartingAct, BANK.questobj.currentQuest);
		Assert.Contains("Game Saved", g.Run("mouse 2\nscreen"));
	}

	[Fact]
	public void ModsRunOnceOrEveryFrameAndStopSaving()
	{
		string old = Directory.GetCurrentDirectory();
		// The working directory moves to a new temporary folder for this test, and finally puts it
		// back.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		try
		{
			// A missing folder holds no mods.
			Game g = Game.World();
			Assert.DoesNotContain("Exception", g.Run("wait 3.5"));
			Directory.CreateDirectory("C:/sfmods/start");
			Directory.CreateDirectory("C:/sfmods/update");
			File.WriteAllText("C:/sfmods/start/health.txt", "BANK.plcore.maxHealth = 500");
			File.WriteAllText("C:/sfmods/update/mana.txt", "BANK.plcore.mana = 7");
			g = Game.World();
			string s = g.Run("wait 3.5\nscreen");
			// The start mod runs once and the update mod every frame, so maxHealth stays 500, mana
			// is held at 7 and saving is off.
			Assert.Contains("2 mods loaded. Remember that mods disable the progress saving function...", s);
			Assert.Equal(500, Game.Player.maxHealth);
			Assert.Equal(7, Game.Player.mana);
			Assert.Equal("Modded", Game.Find<indive>("b1").nom);
			Game.Teleport(40, 30);
			g.Run("mouse 2");
			Assert.Equal(7f, PlayerPrefs.GetFloat("posx"));
			// Turning Use Mods off on the menu loads none, leaving maxHealth at 100.
			g = Game.World("click Use Mods?");
			g.Run("wait 3.5");
			Assert.Equal(100, Game.Player.maxHealth);
			Assert.Equal(0, BANK.modsloaded);
		}
		finally { Directory.SetCurrentDirectory(old); }
	}

	[Fact]
	public void HostingRunsTheWorldAsTheServer()
	{
		Game g = new Game();
		g.Run("wait 1\nclick No, dont ask again\ntype 4 2\nclick Host\nnet join\nwait 1");
		Assert.Equal("TestMap_1", Application.loadedLevelName);
		string s = g.Run("screen");
		Assert.Contains("Server started!", s);
		Assert.Equal("Server", Game.Find<indive>("b1").nom);
		Assert.Null(GameObject.Find("Deer"));
		// On the server the Deer is absent, and after health is set to 50 the health stretch bar
		// must keep an x scale of 1.
		Assert.Equal(15, GameObject.FindGameObjectsWithTag("Enemyy").First().name.Length);
		Assert.Same(Game.Player.GetComponent<Inventaire>(), BANK.inv);
		Game.Player.health = 50;
		g.Run("wait 0.02");
		Assert.Equal(1f, GameObject.Find("health stretch").transform.localScale.x, 2);
		// The server's puppet hits the Thief, which drops the untagged puppet as a target.
		AICore thief = GameObject.FindGameObjectsWithTag("Enemyy").Select(e => e.GetComponent<AICore>()).First(a => a.nom == "Thief");
		Game.Teleport(thief.transform.position.x, thief.transform.position.z - 6);
		g.Hold("Puppet");
		g.Run("mouse 0\nwait 0.1\nmouse 1");
		Transform puppet = GameObject.Find("Puppet(Clone)").transform;
		puppet.position = thief.transform.position - new Vector3(0, 0, 2);
		puppet.rotation = Quaternion.identity;
		s = g.Run("mouse 0\nwait 0.1");
		Assert.True(thief.hp < thief.mhp);
		Assert.DoesNotContain("AICore", s);
		g.Run("mouse 1");
		// A further join leaves one connection and reports a disconnect; the last leave sends the
		// game back to single player.
		g.Run("wait 2\nnet join");
		Assert.Single(Network.connections);
		Assert.Contains("A player has disconnected", g.Run("screen"));
		Assert.Contains("You are now alone in the server. Back to singleplayer", g.Run("net leave\nscreen"));
		Assert.False(Network.isServer);
	}

	[Fact]
	public void QuestMarkersShowWhatIsOffered()
	{
		Game g = Game.World();
		GameObject marker = GameObject.Find("Hunter").transform.Find("marker").gameObject;
		// The Hunter's marker shows yellow with no quest, blue during DeerKiller, and is hidden
		// during PeskyBandits.
		BANK.questobj.currentQuest = Quest.None;
		g.Run("wait 0.1");
		Assert.True(marker.renderer.enabled);
		Assert.Equal("yellow", marker.renderer.material.name);
		BANK.questobj.currentQuest = Quest.DeerKiller;
		g.Run("wait 0.1");
		Assert.Equal("blue", marker.renderer.material.name);
		BANK.questobj.currentQuest = Quest.PeskyBandits;
		g.Run("wait 0.1");
		Assert.False(marker.renderer.enabled);
	}
}
