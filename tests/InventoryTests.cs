/*
 * Drives whole play sessions through the Game helper to check the inventory, combat, masteries,
 * NPC screens, quests, chests, the market, building, woodcutting, spells and the tutorial. Each
 * test builds its own Game, so it starts on a fresh settings file with BANK's static fields reset.
 * It then places the player with Teleport and Talk, sets BANK fields directly to skip setup, and
 * reads results from BANK, PlayerPrefs or the text that the screen command prints. The timed waits
 * give per-frame code time to act before each check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	[Fact]
	public void ItemsArePickedUpHeldWornDroppedAndDrunk()
	{
		Game g = Game.World();
		// The floor item is a copy of the inventory's it2 prefab, one unit to the player's side
		// and named it(Clone); picking it up must remove it.
		GameObject floor = (GameObject)Object.Instantiate(BANK.inv.it2, Game.Player.transform.position + new Vector3(1, 0, 0), Quaternion.identity);
		floor.GetComponent<itemfloor>().item = "Swiftness_Boots";
		Assert.Contains("Hold E to pick up Swiftness_Boots", g.Run("wait 0.5\nscreen"));
		g.Run("hold E 0.5");
		Assert.Equal("Swiftness_Boots", BANK.inv.slot5);
		Assert.Null(GameObject.Find("it(Clone)"));
		BANK.inv.slot6 = "Axe";
		BANK.inv.slot7 = "Spell_Clone";
		string s = g.Run("press I\nscreen");
		Assert.Contains("Box: Inventory", s);
		Assert.Contains("Button: unknownicon", s);
		g.Run("click Swiftness_Bootsicon\nclick Equip");
		Assert.Equal("Swiftness_Boots", BANK.inv.slot33);
		Assert.True(BANK.inv.Swiftness_Boots1obj.active && BANK.inv.Swiftness_Boots2obj.active);
		g.Run("click Axeicon\nclick Put in hand");
		Assert.Equal("Axe", BANK.inv.slot1);
		Assert.True(BANK.inv.Axeobj.active);
		g.Run("click Swiftness_Bootsicon\nclick Take off");
		Assert.Equal("Swiftness_Boots", BANK.inv.slot5);
		Assert.False(BANK.inv.Swiftness_Boots1obj.active);
		// After the drop, reopening the inventory must mark the held Axe's box yellow, and a floor
		// copy holding the boots must exist.
		Assert.Contains("Box: Axeicon " + Color.yellow, g.Run("click Swiftness_Bootsicon\nclick Drop\npress I\nscreen"));
		Assert.Equal("Swiftness_Boots", GameObject.Find("it(Clone)").GetComponent<itemfloor>().item);
		// Alpha2 selects slot 2, which is Empty, so the yellow mark moves there, the Axe box has
		// no colour after its name, and only the empty-hand object shows.
		s = g.Run("press Alpha2\nscreen");
		Assert.Contains("Box: Emptyicon #1 " + Color.yellow, s);
		Assert.Contains("Box: Axeicon\n", s);
		Assert.False(BANK.inv.Axeobj.active);
		Assert.True(BANK.inv.Emptyobj.active);
		g.Run("press Alpha1");
		// Setting slot1 and picked does what Game.Hold does, minus its wait; the click then drinks
		// the potion, taking health from 50 to 100, stunning the player and emptying the slot.
		BANK.inv.slot1 = "Small_Health_Potion";
		BANK.inv.picked = true;
		Game.Player.health = 50;
		g.Run("wait 0.1\nmouse 0");
		Assert.Equal(100, Game.Player.health);
		Assert.True(Game.Player.isStun);
		Assert.Equal("Empty", BANK.inv.slot1);
		// Twenty Logs, one for each i from 5 to 24, fill the bag, so the next AddItem returns
		// false and the full message appears.
		for (int i = 5; i <= 24; i++) BANK.inv.AddItem("Log");
		Assert.False(BANK.inv.AddItem("Log"));
		Assert.Contains("Your inventory is full!", g.Run("screen"));
	}

	[Fact]
	public void TheHeldWeaponHitsWhatIsAheadWithinReach()
	{
		Game g = Game.World();
		g.Hold("Axe");
		AICore deer = Game.Find<AICore>("Deer");
		// The deer's dmg and speeds are zeroed so that it stays at the spot the teleports below
		// are measured from.
		deer.dmg = 0;
		deer.speed = deer.runspeed = 0;
		Vector3 at = deer.transform.position;
		// From 3.5 units back on z the swing must leave the deer at 60 hp; from 2 units it lands.
		Game.Teleport(at.x, at.z - 3.5f);
		g.Run("mouse 0");
		Assert.Equal(60, deer.hp);
		Game.Teleport(at.x, at.z - 2);
		// Two clicks in a row bring hp only to 48, one 12-point hit, and spawn a points object and
		// an axe sound.
		string s = g.Run("wait 1.2\nmouse 0\nmouse 0\nwait 0.1");
		Assert.Equal(48, deer.hp);
		Assert.NotNull(GameObject.Find("points(Clone)"));
		Assert.Equal("axe", GameObject.Find("sound(Clone)").audio.clip.name);
		Assert.True(BANK.shtt.am < 1);
		// With addedHeavyWeapon at 3 and str at 2, the next hit takes 17 points, from 48 to 31,
		// instead of 12.
		BANK.inv.addedHeavyWeapon = 3;
		Game.Player.str = 2;
		g.Run("wait 1.2\nmouse 0");
		Assert.Equal(31, deer.hp);
		g.Hold("Dual_Iron_Dagger");
		// Without the mastery the dagger only shows a message; once both PlayerPrefs keys are set,
		// the next swing must kill the deer.
		Assert.Contains("You need the Skillful Hands mastery to use dual daggers", g.Run("wait 1.2\nmouse 0\nscreen"));
		PlayerPrefs.SetInt("assassinult", 420);
		PlayerPrefs.SetInt("skillfulhands", 420);
		g.Run("wait 1\nmouse 0\nwait 0.1");
		Assert.True(deer.dead);
	}

	[Fact]
	public void ABackstabCountsOnlyOnThePlayersBack()
	{
		Game g = new Game();
		g.Run("wait 1\nclick No, dont ask again\ntype 4 2\nclick Host\nnet join\nwait 1");
		PlayerPrefs.SetInt("backstab", 420);
		g.Hold("Spell_Clone");
		g.Run("mouse 0\nwait 0.1");
		g.Hold("Empty");
		Vector3 clone = GameObject.Find("Clone(Clone)").transform.position;
		Game.Teleport(clone.x, clone.z - 1.5f);
		// Striking the clone from 1.5 units below it on z must bring the player's own health to
		// 93.
		g.Run("wait 1\nmouse 0");
		Assert.Equal(93, Game.Player.health);
		Game.Teleport(clone.x, clone.z + 1.5f);
		// From the other side, with grapp turned half around, the hit must leave backstabmult at
		// 1.
		BANK.inv.grapp.rotation = Quaternion.Euler(0, 180, 0);
		g.Run("wait 0.6\nmouse 0");
		Assert.Equal(1f, BANK.inv.backstabmult);
	}

	[Fact]
	public void MasteriesAreBoughtAlongTheTree()
	{
		Game g = Game.World();
		BANK.mp = 3;
		string s = g.Run("press M\nscreen");
		Assert.Contains("Button: sprint", s);
		Assert.Contains("Button: foot #2", s);
		Assert.Contains("Masteries Points: 3", s);
		// foot #1 cannot be bought before sprint, so the points stay at 3.
		g.Run("click foot #1");
		Assert.Equal(3, BANK.mp);
		Assert.Contains("Sprint mastery aquired!", g.Run("click sprint\nscreen"));
		Assert.Contains("Label: Swift I : Increase movement speed by 0.2", g.Run("hover foot #1\nscreen"));
		g.Run("click foot #1\nclick scynthe #1");
		Assert.Equal(0, BANK.mp);
		Assert.True(PlayerPrefs.HasKey("swiftI") && PlayerPrefs.HasKey("bladewarrior"));
	}

	[Fact]
	public void TheNpcScreenShowsItsTextsAndLetsThePlayerGo()
	{
		Game g = Game.World("", null);
		g.Run("wait 2");
		// Two seconds into the world the Starting Act quest runs; talking to Jade completes it for
		// 23 experience.
		Assert.Equal(Quest.StartingAct, BANK.questobj.currentQuest);
		g.Talk("Jade");
		string s = g.Run("screen");
		Assert.Contains("Box: Jade", s);
		Assert.Contains("Label: Welcome, traveller.", s);
		Assert.Contains("Starting Act Quest completed", s);
		Assert.Equal(23, Game.Player.exp);
		float z = Game.Player.transform.position.z;
		// While the NPC screen is open, W must not move the player; after Leave it must.
		g.Run("hold W 0.5");
		Assert.Equal(z, Game.Player.transform.position.z);
		g.Run("click Leave\nhold W 0.5");
		Assert.False(BANK.inv.inNPC);
		Assert.NotEqual(z, Game.Player.transform.position.z);
	}

	[Fact]
	public void QuestsAreAcceptedCountedRewardedAndLeft()
	{
		Game g = Game.World();
		g.Run("wait 2");
		g.Talk("Hunter");
		// Hunter refuses a second quest while one runs; leaving it lets Accept start DeerKiller at
		// 0 of 5.
		Assert.Contains("You already started a quest!", g.Run("click Accept quest\nscreen"));
		g.Run("click Leave quest\nclick Accept quest");
		Assert.Equal(Quest.DeerKiller, BANK.questobj.currentQuest);
		Assert.Contains("Deer Killed: 0 / 5", g.Run("screen"));
		g.Run("click Leave");
		// Five ProcQ2 calls count five deer and complete the quest, filling slot5 and slot6 and
		// bringing experience to 50.
		for (int i = 0; i < 5; i++) BANK.questobj.ProcQ2();
		string s = g.Run("wait 0.1\nscreen");
		Assert.Contains("Deer killer Quest completed", s);
		Assert.Equal("Silver", BANK.inv.slot5);
		Assert.Equal("Stick", BANK.inv.slot6);
		Assert.Equal(50, Game.Player.exp);
		g.Talk("Master");
		Assert.Contains("completing DeerKiller and PeskyBandits quests is required!", g.Run("click Accept quest\nscreen"));
		Assert.Equal(Quest.None, BANK.questobj.currentQuest);
	}

	[Fact]
	public void AChestKeepsWhatIsPutInIt()
	{
		Game g = Game.World();
		g.Hold("Axe");
		g.Talk("Chest");
		g.Run("click Put in slot 1");
		chestprop chest = Game.Find<chestprop>("Chest");
		Assert.Equal("Axe", chest.s1);
		Assert.Equal("Empty", BANK.inv.slot1);
		// mouse 2 saves, so a second World on the same Prefs file must find the Axe still in the
		// chest.
		g.Run("click Leave\nmouse 2");
		g = Game.World("", g.Prefs);
		g.Talk("Chest");
		Assert.Equal("Axe", Game.Find<chestprop>("Chest").s1);
		g.Run("click Take Axe");
		Assert.Equal("Empty", Game.Find<chestprop>("Chest").s1);
		Assert.Equal("Axe", BANK.inv.slot5);
	}

	[Fact]
	public void TheMarketSellsBuysAndPaysTheSeller()
	{
		Game g = Game.World("type 1 Alice");
		g.Hold("Axe");
		for (int i = 0; i < 3; i++) BANK.inv.AddItem("Silver");
		g.Talk("Merchant");
		// Here field 1 holds the price, so the Axe is listed for 3 Silver.
		g.Run("type 1 3\nclick Sell Axe");
		Assert.Equal("Axe", BANK.gm.item1.item);
		Assert.Equal(3, BANK.gm.item1.price);
		Assert.Equal("Alice", BANK.gm.item1.seller);
		Assert.Contains("Label: 1. Axe for 3 Silver, sold by Alice", g.Run("screen"));
		g.Run("click Buy 1");
		Assert.Equal("Axe", BANK.inv.slot5);
		Assert.False(BANK.inv.CheckItem("Silver"));
		Assert.Equal("", BANK.gm.item1.item);
		Assert.Contains("Someone bought something from you!", g.Run("screen"));
		g.Run("click Leave\nmouse 2");
		// After a save, the seller's takings sit in key c1a, and Take 3 Silver moves them back
		// into the bag.
		Assert.Equal(3, PlayerPrefs.GetInt("c1a"));
		g.Talk("Merchant");
		g.Run("click Take 3 Silver");
		Assert.True(BANK.inv.CheckCash(3));
		Assert.Equal(0, BANK.gm.cash1.amount);
		for (int i = 0; i < 6; i++) BANK.gm.AddItemSell("Log", 1, "Bob");
		Assert.Contains("ANY ITEM PUT FOR SALE MAY BE DELETED!", g.Run("screen"));
		for (int i = 0; i < 3; i++) BANK.inv.RemoveItem("Silver");
		Assert.Contains("You don't have enough Silver", g.Run("wait 0.1\nclick Buy 1\nscreen"));
	}

	[Fact]
	public void WallsArePlacedBreakAndComeBack()
	{
		Game g = Game.World();
		g.Hold("Wooden_Wall");
		// Placing the wall spends slot1 and makes a 100 hp wall, which a save then records under
		// WoodWall1posx.
		g.Run("mouse 0\nwait 0.1");
		propshp wall = Game.Find<propshp>("WoodWall(Clone)");
		Assert.Equal(100, wall.hp);
		Assert.Equal("Empty", BANK.inv.slot1);
		g.Run("wait 1\nmouse 2");
		Assert.True(PlayerPrefs.HasKey("WoodWall1posx"));
		g.Run("wait 1");
		g.Hold("Empty");
		for (int i = 0; i < 20; i++) g.Run("wait 0.6\nmouse 0");
		Assert.Null(GameObject.Find("WoodWall(Clone)"));
	}

	[Fact]
	public void ATreeGivesALogAndGrowsBack()
	{
		Game g = Game.World();
		g.Talk("Tree");
		// Without an Axe the tree refuses; with one, 1.5 seconds in, the player is cutting,
		// BANK.shtt.am is between 0.4 and 0.7 and the chop sound plays.
		Assert.Contains("You need an Axe in hand to cut this tree", g.Run("click Cut\nscreen"));
		g.Run("click Leave");
		g.Hold("Axe");
		g.Talk("Tree");
		g.Run("click Cut\nwait 1.5");
		Assert.True(BANK.inv.intree);
		Assert.InRange(BANK.shtt.am, 0.4f, 0.7f);
		Assert.Equal("chop", BANK.univSound.clip.name);
		Assert.True(BANK.univSound.isPlaying);
		// 1.6 seconds later the chop ends with a Log in slot5, woodcutting at 1 and the tree
		// untagged, until 40 seconds on its tag and renderer return.
		g.Run("wait 1.6");
		Assert.False(BANK.univSound.isPlaying);
		Assert.Equal("Log", BANK.inv.slot5);
		Assert.Equal(1, BANK.inv.woodcutting);
		Assert.Equal("Untagged", GameObject.Find("Tree").tag);
		g.Run("wait 40");
		Assert.Equal("NPC", GameObject.Find("Tree").tag);
		Assert.True(GameObject.Find("Tree").renderer.enabled);
	}

	[Fact]
	public void SpellsAFireballACloneAndAPuppet()
	{
		Game g = Game.World();
		AICore deer = Game.Find<AICore>("Deer");
		deer.dmg = 0;
		Game.Teleport(60, 52);
		g.Hold("Fireball");
		g.Run("mouse 0");
		Assert.Equal(80, Game.Player.mana);
		g.Run("wait 1");
		Assert.Equal(20, deer.hp);
		int props = Object.FindObjectsOfType(typeof(propshp)).Length;
		g.Hold("Spell_Clone");
		g.Run("wait 1\nmouse 0\nwait 1");
		// The clone appears 3 units ahead on z; a save afterwards must store the player's z of 52
		// and leave the propshp count unchanged.
		Assert.Equal(Game.Player.transform.position + new Vector3(0, 0, 3), GameObject.Find("Clone(Clone)").transform.position);
		Assert.Same(Game.Player.GetComponent<QuestScript>(), BANK.questobj);
		g.Run("mouse 2");
		Assert.Equal(52f, PlayerPrefs.GetFloat("posz"));
		Assert.Equal(props, Object.FindObjectsOfType(typeof(propshp)).Length);
		deer.hp = 60;
		g.Hold("Puppet");
		Assert.DoesNotContain("Exception", g.Run("mouse 0\nwait 0.1\nmouse 1"));
		Puppet puppet = Game.Find<Puppet>("Puppet(Clone)");
		Assert.True(puppet.used);
		Assert.False(BANK.moves.enabled);
		// The puppet is set 2 units before the deer and facing +z, so its hit takes the deer from
		// 60 to 53.
		puppet.transform.position = deer.transform.position - new Vector3(0, 0, 2);
		puppet.transform.rotation = Quaternion.identity;
		g.Run("mouse 0\nwait 0.1");
		Assert.Equal(53, deer.hp);
		g.Run("wait 15");
		Assert.Null(GameObject.Find("Clone(Clone)"));
	}

	[Fact]
	public void TheTutorialWritesItsTextLetterByLetter()
	{
		Game g = new Game();
		g.Run("wait 1\nclick Yes (recommended)\nwait 0.2");
		Assert.Equal("tutoriel", Application.loadedLevelName);
		Assert.DoesNotContain("Welcome to the", g.Run("screen"));
		string s = g.Run("wait 1\nscreen");
		Assert.Contains("Box: Welcome to the", s);
		g.Run("wait 5");
		Assert.Equal(Quest.None, BANK.questobj.currentQuest);
		// Ten seconds of W drop the player below y -18, and 3.5 seconds later they are back at 7,
		// -17, 12.
		g.Run("hold W 10");
		Assert.True(Game.Player.transform.position.y < -18);
		g.Run("wait 3.5");
		Assert.Equal(new Vector3(7, -17, 12), Game.Player.transform.position);
	}
}
