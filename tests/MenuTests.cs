/*
 * Checks the start menu and the face menu through the Game helper: the version check against the
 * site, settings, the default and reset saves, the tutorial prompt, single player, hosting,
 * joining, quitting and the face picker. Menu builds a Game on a fresh settings file and answers
 * the tutorial prompt with No, so most tests begin on the plain menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Game Menu(string then = "")
	{
		Game g = new Game();
		g.Run("wait 1\nclick No, dont ask again\n" + then);
		return g;
	}

	[Fact]
	public void StartChecksTheVersionAndMakesTheId()
	{
		Game g = new Game();
		// The patch notes wait for both downloads.
		Assert.DoesNotContain("loginccam", g.Run("wait 0.02"));
		// The id is written at once as six digits, while the version line and the patch notes need
		// another second.
		Assert.Matches("^[0-9]{6}$", PlayerPrefs.GetString("uin"));
		string s = g.Run("wait 1\nscreen");
		Assert.Contains("GUIText bot_desc: Your game is up to date (1.0)", s);
		Assert.Contains("Button: Graphics: Medium", s);
		Assert.Contains("Box: New in patch 1.0", s);
	}

	[Fact]
	public void AnOutdatedGameStaysLockedAndOffersTheDownload()
	{
		// A temporary site whose version file reads 2.0 makes the game outdated: single player is
		// hidden, no save is written, and the download button opens a link and asks to quit.
		string site = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(site, "version.example"), "2.0");
		File.WriteAllText(Path.Combine(site, "patchnotes.example"), "notes");
		Game g = new Game(site);
		string s = g.Run("wait 1\nscreen");
		Assert.Contains("Your game version is outdated", s);
		Assert.DoesNotContain("SinglePlayer", s);
		Assert.False(PlayerPrefs.HasKey("posx"));
		g.Run("click Get New Version (2.0)");
		Assert.Contains("http://downloads.example", Application.openedURLs);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void SettingsAreKept()
	{
		// Field 1 is the player name; one click moves Graphics from Medium to High at quality
		// level 4, and two more reach Epic at level 0.
		Game g = Menu("type 1 Alice\nclick Graphics: Medium\nclick Use Mods?");
		Assert.Contains("Button: Graphics: High", g.Run("screen"));
		Assert.Equal("Alice", PlayerPrefs.GetString("Name"));
		Assert.Equal("High", PlayerPrefs.GetString("quality"));
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Equal(0, PlayerPrefs.GetInt("modtoggle"));
		Assert.False(BANK.loadmod);
		g.Run("click Graphics: High\nclick Graphics: Epic");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void NewGameAndResetSaveWriteTheDefaultSave()
	{
		Game g = Menu();
		// Answering the prompt already writes the default save: level 1, x 7, slot 79 Empty and q4
		// False.
		Assert.Equal(1, PlayerPrefs.GetInt("lvl"));
		Assert.Equal(7f, PlayerPrefs.GetFloat("posx"));
		Assert.Equal("Empty", PlayerPrefs.GetString("79"));
		Assert.Equal("False", PlayerPrefs.GetString("q4"));
		PlayerPrefs.SetInt("lvl", 9);
		PlayerPrefs.SetString("5", "Axe");
		PlayerPrefs.SetString("face", "file:///face.png");
		string uin = PlayerPrefs.GetString("uin");
		// Reset Save restores the changed keys but keeps the id and the face URL, and the file
		// stores each key as name, type and value split by tabs.
		g.Run("click Reset Save");
		Assert.Equal(1, PlayerPrefs.GetInt("lvl"));
		Assert.Equal(uin, PlayerPrefs.GetString("uin"));
		Assert.Equal("file:///face.png", PlayerPrefs.GetString("face"));
		Assert.True(PlayerPrefs.HasKey("hasdonetuto"));
		Assert.Equal("Empty", PlayerPrefs.GetString("5"));
		Assert.Contains("lvl\tint\t1", File.ReadAllText(g.Prefs));
	}

	[Fact]
	public void TheTutorialPromptIsAskedOnce()
	{
		Game g = new Game();
		g.Run("wait 1\nclick Yes (recommended)");
		Assert.Equal("tutoriel", Application.loadedLevelName);
		Assert.True(PlayerPrefs.HasKey("hasdonetuto"));
		// Menu starts a new settings file and answers No, after which the tutorial button must be
		// gone.
		g = Menu();
		string s = g.Run("screen");
		Assert.DoesNotContain("Play tutorial", s);
		Assert.Contains("Button: SinglePlayer", s);
	}

	[Fact]
	public void SinglePlayerMakesASaveFirstThenLoadsTheMap()
	{
		Game g = Menu();
		// With no saved position, the first SinglePlayer click only writes a save; the second
		// loads the map.
		PlayerPrefs.DeleteKey("posx");
		g.Run("click SinglePlayer");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.True(PlayerPrefs.HasKey("posx"));
		g.Run("click SinglePlayer");
		Assert.Equal("TestMap_1", Application.loadedLevelName);
	}

	[Fact]
	public void HostWaitsForPlayersAndStartsTheMapAtTheMaximum()
	{
		// Field 4 is max players and field 5 the password; each net join adds one to the count,
		// net leave removes one, and the third player starts the map.
		Game g = Menu("type 4 abc\nclick Host");
		Assert.Contains("Please, set the max player and the port option properly", g.Run("screen"));
		Assert.False(Network.isServer);
		g.Run("type 4 3\ntype 5 secret\nclick Host");
		Assert.True(Network.isServer);
		Assert.Equal("secret", Network.incomingPassword);
		Assert.Contains("Waiting for players : 1 / 3", g.Run("screen"));
		Assert.Contains("Waiting for players : 2 / 3", g.Run("net join\nscreen"));
		Assert.Contains("Waiting for players : 1 / 3", g.Run("net leave\nscreen"));
		g.Run("net join\nnet join");
		Assert.Equal("TestMap_1", Application.loadedLevelName);
	}

	[Fact]
	public void HostingLimitsAndCancel()
	{
		Game g = Menu("type 4 8\ntype 3 abc\nclick Host");
		Assert.Contains("Please, set the max player and the port option properly", g.Run("screen"));
		// A valid port in field 3 with eight players gives the lag note, Cancel shuts the server
		// down, and one player is refused.
		Assert.Contains("Waiting for players : 1 / 8 (many players, expect lag...)", g.Run("type 3 25565\nclick Host\nscreen"));
		Assert.Contains("Server shutdowned", g.Run("click Cancel\nscreen"));
		Assert.False(Network.isServer);
		g.Run("type 4 1\nclick Host");
		Assert.Contains("Please, if you got no friend, use the singleplayer mode", g.Run("screen"));
		Assert.False(Network.isServer);
	}

	[Fact]
	public void ConnectWaitsFailsOrLosesTheServer()
	{
		// With no address the attempt fails; with field 2 set to the loopback address the game
		// becomes a client until net leave drops it.
		Game g = Menu("type 3 abc\nclick Connect");
		Assert.Contains("Please, set the port option properly", g.Run("screen"));
		g.Run("type 3 25565\nclick Connect");
		Assert.Contains("Couldn't connect: ConnectionFailed", g.Run("screen"));
		g.Run("type 2 127.0.0.1\nclick Connect");
		Assert.True(Network.isClient);
		Assert.Contains("Waiting for server...", g.Run("screen"));
		Assert.Contains("Connection lost", g.Run("net leave\nscreen"));
	}

	[Fact]
	public void QuitAndChangeFace()
	{
		Game g = Menu("click Change Face");
		Assert.Equal("face", Application.loadedLevelName);
		g.Run("click Back to menu\nwait 1\nclick Quit");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheFaceMenuKeepsTheUrlAndPreviewsIt()
	{
		Game g = Menu("click Change Face\nwait 1.2");
		Assert.Equal("defaultface", Game.Find<GUITexture>("preview").texture.name);
		g.Run("type 1 file:///none.png");
		Assert.Equal("file:///none.png", PlayerPrefs.GetString("face"));
		// Hovering face2 turns it white and moving off turns it grey; clicking face3 stores a URL
		// ending in faces/face3.png and previews it.
		g.Run("hover face2");
		Assert.Equal(Color.white, Game.Find<GUITexture>("face2").color);
		g.Run("hover Instructions\nclick face3\nwait 1.2");
		Assert.Equal(Color.grey, Game.Find<GUITexture>("face2").color);
		Assert.EndsWith("faces/face3.png", PlayerPrefs.GetString("face"));
		Texture face3 = Game.Find<GUITexture>("preview").texture;
		Assert.Equal("face3", face3.name);
		g.Run("wait 1.2");
		// A second later the face3 texture is destroyed, which Unity's overloaded == reports as
		// null.
		Assert.True(face3 == null);
		g.Run("type 1 \nwait 1.2\nclick Host your image");
		Assert.Equal("defaultface", Game.Find<GUITexture>("preview").texture.name);
		Assert.Contains("http://www.freeimagehosting.net/upload.php", Application.openedURLs);
	}
}
