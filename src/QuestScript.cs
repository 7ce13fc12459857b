/*
 * Tracks the owning player's single active quest, its kill counters and which quests are finished,
 * and reports changes through BANK.bot_desc and BANK.barreobj. ActivateQuest starts a quest only
 * when none is running; kill and talk events call the ProcQ methods, which count progress and, on
 * the last required event, grant experience and items and clear the quest. Update mirrors the
 * current quest into BANK each frame and tries to auto-start the Starting Act once, two seconds
 * after start, on level 1.
 */
using UnityEngine;

public class QuestScript : MonoBehaviour {
	public Quest currentQuest;
	[System.NonSerialized]
	public float tt;
	public int deerKilled = 0;
	public int banditsKilled = 0;
	public int spiderKilled = 0;
	public int zombieKilled = 0;
	/// <summary>
	/// Completion flags for StartingAct, DeerKiller, PeskyBandits and WayOfTheWarrior; ZombieSlayer
	/// has none and can be repeated.
	/// </summary>
	public bool passed1;
	public bool passed2;
	public bool passed3;
	public bool passed4;
	
			public void Start () {
				// Only the owner's copy, or any copy offline, keeps running; tt marks when it
				// started.
				if(!BANK.isConnected() || networkView.isMine){
					tt = Time.fixedTime;
				}else{
				enabled = false;
				}
			}
			
			public void Update () {
				// A clone's quest script is not the player's.
				if((!BANK.isConnected() || networkView.isMine) && !GetComponent<PlayerCore>().clone){
					BANK.quest = currentQuest;
					BANK.questobj = this;
					// Setting tt to infinity afterwards lets this check pass only once, so the
					// auto-start is tried a single time even if its conditions fail.
					if(Time.fixedTime > tt + 2){
						if(BANK.lvl == 1 && BANK.quest == Quest.None && !BANK.inT){
							ActivateQuest(Quest.StartingAct);
						}
						tt = Mathf.Infinity;
					}
				}
			}
			
			
			/// <summary>
			/// Every branch needs currentQuest to be None first; otherwise only the already-started
			/// message is shown.
			/// </summary>
			public void ActivateQuest (Quest which) {
				if(currentQuest == Quest.None){
					if(which == Quest.StartingAct){
						if(!passed1){
							currentQuest = which;
							BANK.bot_desc.SetText("Starting Act Quest started!", 9, 3);
							BANK.barreobj.Message("Quest started", Color.cyan);
						}else{
							BANK.bot_desc.SetText("You already did this quest", 9, 3);
						}
					}
					
					if(which == Quest.DeerKiller){
						if(!passed2){
							currentQuest = which;
							BANK.bot_desc.SetText("Deer Killer Quest started!", 9, 3);
							BANK.barreobj.Message("Quest started", Color.cyan);
						}else{
							BANK.bot_desc.SetText("You already did this quest", 9, 3);
						}
					}
					
					if(which == Quest.PeskyBandits){
						if(!passed3){
							currentQuest = which;
							BANK.bot_desc.SetText("Pesky Bandits Quest started!", 9, 3);
							BANK.barreobj.Message("Quest started", Color.cyan);
						}else{
							BANK.bot_desc.SetText("You already did this quest", 9, 3);
						}
					}
					
					// Needs DeerKiller and PeskyBandits done (passed2 and passed3) before it can
					// start.
					if(which == Quest.WayOfTheWarrior1){
						if(!passed4){
						if(passed2 && passed3){
							currentQuest = which;
							BANK.bot_desc.SetText("Way of the warrior Quest started!", 9, 3);
							BANK.barreobj.Message("Quest started", Color.cyan);
						}else{
							BANK.bot_desc.SetText("completing DeerKiller and PeskyBandits quests is required!", 9, 3);
							BANK.barreobj.Message("Required quests: DeerKiller, PeskyBandits", Color.red);
						}}else{
							BANK.bot_desc.SetText("You already did this quest", 9, 3);
						}
					}
					
					// Repeatable: its counter restarts at zero on each start.
					if(which == Quest.ZombieSlayer){
						currentQuest = which;
						zombieKilled = 0;
						BANK.bot_desc.SetText("Zombie Slayer Quest started!", 9, 3);
						BANK.barreobj.Message("Quest started", Color.cyan);
					}
				
				}else{
				BANK.bot_desc.SetText("You already started a quest!", 9, 3);
				}
			}
			
			/// <summary>
			/// Text for the quest log; any quest value not listed here yields null.
			/// </summary>
			public string QuestDesc () {
				if(currentQuest == Quest.None){
					return ("You currently have no quest in progress");
				}else if(currentQuest == Quest.StartingAct){
					return ("Current Quest: Starting Act.      -Talk to Jade         -Teleport to Monthrill");	
				}else if(currentQuest == Quest.DeerKiller){
					return ("Current Quest: Deer Killer.       -Deer Killed: "+deerKilled+" / 5");
				}else if(currentQuest == Quest.PeskyBandits){
					return ("Current Quest: Pesky Bandits.       -Thieves Killed: "+banditsKilled+" / 20");
				}else if(currentQuest == Quest.WayOfTheWarrior1){	
					return ("Current Quest: Way Of The Warrior.       -Talk to Nashor in the Forest of Amber");
				}else if(currentQuest == Quest.WayOfTheWarrior2){	
					return ("Current Quest: Way Of The Warrior.       -Spider Killed: "+spiderKilled+" / 10");
				}else if(currentQuest == Quest.WayOfTheWarrior3){	
					return ("Current Quest: Way Of The Warrior.       -Kill the Forest's Spirit");
				}else if(currentQuest == Quest.ZombieSlayer){	
					return ("Current Quest: Zombie Slayer.       -Zombies slained: "+zombieKilled+" / 15");
				}else{
					return null;
				}
			}
			
			/// <summary>
			/// Clears the deer, bandit and spider counts so a later attempt starts fresh;
			/// zombieKilled is reset on activation instead, and the stop message shows even with no
			/// quest running.
			/// </summary>
			public void LeaveQuest () {
				if(currentQuest != Quest.None){
				BANK.bot_desc.SetText("Quest surrendered...", 9, 3);
				}
				currentQuest = Quest.None;
				BANK.barreobj.Message("Quest stopped", Color.cyan);
				deerKilled = 0;
				banditsKilled = 0;
				spiderKilled = 0;
			}
			
			public void ProcQ1 () {
				if(currentQuest == Quest.StartingAct){
					passed1 = true;
			        currentQuest = Quest.None;
					BANK.bot_desc.SetText("Starting Act Quest completed", 9, 3);
					BANK.barreobj.Message("Starting Act Quest completed", Color.cyan);
					BANK.plcore.GetExp(23);
				}
			}
			
			/// <summary>
			/// Called per deer kill. The check runs before the increment, so calls one to four
			/// raise deerKilled to 4 and the fifth call completes the quest, matching the / 5 in
			/// QuestDesc.
			/// </summary>
			public void ProcQ2 () {
				if(currentQuest == Quest.DeerKiller){
			        if(deerKilled >= 4){
						passed2 = true;
			            currentQuest = Quest.None;
			            BANK.plcore.GetExp(50);
						BANK.bot_desc.SetText("Deer killer Quest completed", 9, 3);
						BANK.barreobj.Message("Deer killer Quest completed", Color.cyan);
						BANK.barreobj.Message("You received: Silver, Stick", Color.cyan);
			            BANK.inv.AddItem("Silver");
			            BANK.inv.AddItem("Stick");
			        }
			        deerKilled++;
				}
			}
			
			/// <summary>
			/// Same pattern: the twentieth bandit kill completes it.
			/// </summary>
			public void ProcQ3 () {
				if(currentQuest == Quest.PeskyBandits){
			        if(banditsKilled >= 19){
						passed3 = true;
			            currentQuest = Quest.None;
			            BANK.plcore.GetExp(250);
						BANK.bot_desc.SetText("Pesky Bandits Quest completed", 9, 3);
						BANK.barreobj.Message("Pesky Bandits Quest completed", Color.cyan);
						BANK.barreobj.Message("You received: 2 Silvers", Color.cyan);
			            BANK.inv.AddItem("Silver");
						BANK.inv.AddItem("Silver");
			        }
			            banditsKilled++;
				}
			}
			
			/// <summary>
			/// First step of the warrior chain: the talk event moves it to the spider stage.
			/// </summary>
			public void ProcQ4A () {
				if(currentQuest == Quest.WayOfTheWarrior1){
					currentQuest = Quest.WayOfTheWarrior2;
					BANK.barreobj.Message("Quest updated", Color.cyan);
				}
			}
			
			/// <summary>
			/// The tenth spider kill advances to the last stage.
			/// </summary>
			public void ProcQ4B () {
				if(currentQuest == Quest.WayOfTheWarrior2){
			        if(spiderKilled >= 9){
						currentQuest = Quest.WayOfTheWarrior3;
						BANK.barreobj.Message("Quest updated", Color.cyan);
			        }
			            spiderKilled++;
				}
			}
			
			/// <summary>
			/// Last stage of the chain; setting passed4 makes ActivateQuest refuse a rerun.
			/// </summary>
			public void ProcQ4C () {
				if(currentQuest == Quest.WayOfTheWarrior3){
			            currentQuest = Quest.None;
			            BANK.inv.AddItem("Swiftness_Boots");
						passed4 = true;
			            BANK.inv.AddItem("Gold");
						BANK.plcore.GetExp(800);
						BANK.barreobj.Message("Way of the Warrior Quest completed", Color.cyan);
						BANK.barreobj.Message("You received: Gold, Swiftness Boots", Color.cyan);
						BANK.bot_desc.SetText("Way of the Warrior Quest completed!", 4, 3);
				}
			}
			
			/// <summary>
			/// The fifteenth zombie kill completes it; no passed flag is set, so ActivateQuest can
			/// start it again.
			/// </summary>
			public void ProcQ5 () {
				if(currentQuest == Quest.ZombieSlayer){
			        if(zombieKilled >= 14){
			            currentQuest = Quest.None;
			            BANK.plcore.GetExp(250);
						BANK.bot_desc.SetText("Zombie Slayer Quest completed", 9, 3);
						BANK.barreobj.Message("Zombie Slayer Quest completed", Color.cyan);
						BANK.barreobj.Message("You received: 1 Silvers", Color.cyan);
			            BANK.inv.AddItem("Silver");
			        }
			            zombieKilled++;
				}
			}
			
			
}
