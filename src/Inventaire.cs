/*
 * Keeps one character's item slots as separate string fields, shows the matching held, armor and
 * prop models, and handles melee hits, item drops and network sync. Slot access by index goes
 * through UnityScript's Evaluator. Each such method fills a small nested context object and
 * evaluates a string such as "slot7 == tamere3". Names in that string resolve to the context's
 * fields or to this component's fields, because the component is passed as the context's
 * container. Most actions first test whether the game is networked, then either act locally or
 * send an RPC so that the [RPC] methods further down repeat the work on every peer. Model toggles
 * hide every candidate GameObject, then activate the field named after the item plus "obj", once
 * IsPlainName has accepted that name.
 */
using System;
using UnityEngine;
using UnityScript.Scripting;

[Serializable]
public partial class Inventaire : MonoBehaviour, IEvaluationDomainProvider
{
    public GUISkin custsk;
    public int maxgmslots;
    /// <summary>
    /// slot1 to slot4 form the hot bar picked by currp; PickItem, Consume and SwitchTo read or
    /// write only these four.
    /// </summary>
    public String slot1;
    public String slot2;
    public String slot3;
    public String slot4;
    /// <summary>
    /// Selected hot-bar index, used as 1 to 4; any other value makes Consume and PickItem leave
    /// every slot as it is.
    /// </summary>
    public int currp;
    /// <summary>
    /// Upper bound on hit distance in DamageForward; the raycast itself has no length limit, so a
    /// farther hit is found and then ignored.
    /// </summary>
    public float range;
    public float tt;
    /// <summary>
    /// Prefab for an item lying on the ground; every drop path sets its itemfloor component's item
    /// to the dropped item's name.
    /// </summary>
    public GameObject it2;
    public Transform slothand;
    public String currobj;
    public GameObject Emptyobj;
    public GameObject Axeobj;
    /// <summary>
    /// Set true by each method here that changes a slot or the selection, and also by ThrowItem,
    /// ThrowItemPos and PickItem even when no slot changes.
    /// </summary>
    public bool picked;
    public String slotA;
    public String slotB;
    public int slotAA;
    public int slotBA;
    /// <summary>
    /// slot5 to slot24 are the bag that AddItem fills; CheckItem, RemoveItem, the cash counts and
    /// the potion scan cover slot1 to slot24.
    /// </summary>
    public String slot5;
    public String slot6;
    public String slot7;
    public String slot8;
    public String slot9;
    public String slot10;
    public String slot11;
    public String slot12;
    public String slot13;
    public String slot14;
    public String slot15;
    public String slot16;
    public String slot17;
    public String slot18;
    public String slot19;
    public String slot20;
    public String slot21;
    public String slot22;
    public String slot23;
    public String slot24;
    public String slot25;
    public String slot26;
    public String slot27;
    public String slot28;
    public String slot29;
    public String slot30;
    public String slot31;
    /// <summary>
    /// slot31 to slot33 hold the worn helmet, chestplate and boots names that SummonClone passes to
    /// Equiph, Equipc and Equipb.
    /// </summary>
    public String slot32;
    public String slot33;
    public String slot41;
    public String slot42;
    public String slot43;
    public String slot44;
    public String slot51;
    public String slot52;
    public String slot53;
    public String slot54;
    public String slot60;
    public String slot61;
    public String slot62;
    public String slot63;
    public String slot64;
    public String slot65;
    public String slot66;
    public String slot67;
    public String slot68;
    public String slot69;
    public String slot70;
    public String slot71;
    public String slot72;
    public String slot73;
    public String slot74;
    public String slot75;
    public String slot76;
    public String slot77;
    public String slot78;
    public String slot79;
    public String[] tempitem;
    /// <summary>
    /// PickItem stores an item only while this equals "Empty".
    /// </summary>
    public String leitem;
    public int lelevel;
    public chestprop thech;
    public bool inInv;
    public bool inEqu;
    public Transform grapp;
    public bool inCraft;
    public bool inNPC;
    public Vector3 NPCpos;
    public int NPCnb;
    public String NPCdesc;
    public String NPCdesc2;
    public String NPCdesc3;
    public String NPCdesc4;
    public String NPCdesc5;
    public String NPCdesc6;
    public bool inbush;
    public float bushtt;
    public bool inroche;
    public float rochett;
    public bool intree;
    public bool inMas;
    public float intreett;
    public bool inironmine;
    public float inironminett;
    /// <summary>
    /// Added to the damage of every hit in DamageForward, after the assassinult bonus and the
    /// backstab multiplier.
    /// </summary>
    public int bonusDamage;
    public bool showst;
    public Transform propst;
    public AudioClip nosound;
    public AudioClip fistsound;
    public AudioClip swordsound;
    public AudioClip axesound;
    public AudioClip minningsound;
    public AudioClip choppingsound;
    public float gmscroll;
    public GameObject NPCobj;
    /// <summary>
    /// When not empty, each hit on an enemy or player drops this item at the hit point through
    /// ThrowItemPos.
    /// </summary>
    public String droppeditem;
    public int arrowsquiver;
    /// <summary>
    /// Reset to 1 before each hit on a player; it becomes 1.4 only when the backstab key exists and
    /// the hit collider is named back.
    /// </summary>
    public float backstabmult;
    public float Clonett;
    public GameObject cloneobj;
    public GameObject manasoldierobj;
    public GameObject puppet;
    public String prix;
    public Rect rec;
    public GameObject wwallunp;
    public GameObject wwallp;
    public GameObject chestunp;
    public GameObject chestp;
    public GameObject fireballproj;
    public int addedPhys;
    public int addedMagic;
    public int addedLightWeapon;
    public int addedHeavyWeapon;
    public int addedRangeWeapon;
    public float addedLongRange;
    public float addedShortRange;
    public float addedMagicRange;
    public float addedCDR;
    public float addedAttackSpeed;
    public int addedBleedDuration;
    public int addedBleedChance;
    public int woodcutting;
    public int minning;
    public GameObject Leather_Helmetobj;
    public GameObject Leather_Chestplateobj;
    public GameObject Death_Tollobj;
    public GameObject Iron_Helmetobj;
    public GameObject Iron_Chestplateobj;
    public GameObject Bronzeobj;
    public GameObject Silverobj;
    public GameObject Goldobj;
    public GameObject Platinumobj;
    public GameObject Diamondobj;
    public GameObject Iron_Swordobj;
    public GameObject Swiftness_Boots1obj;
    public GameObject Swiftness_Boots2obj;
    public GameObject Leather_Boots1obj;
    public GameObject Leather_Boots2obj;
    public GameObject Iron_Boots1obj;
    public GameObject Iron_Boots2obj;
    public GameObject Herbobj;
    public GameObject Spell_Cloneobj;
    public GameObject Crystalobj;
    public GameObject Leatherobj;
    public GameObject Iron_Daggerobj;
    public GameObject Wooden_Wallobj;
    public GameObject Logobj;
    public GameObject Chestobj;
    public GameObject Puppetobj;
    public GameObject Light_Handobj;
    public GameObject Pickaxeobj;
    public GameObject Iron_Oreobj;
    public GameObject Iron_Ingotobj;
    public GameObject Wooden_Bowobj;
    public GameObject Arrowobj;
    public GameObject Mana_Bowobj;
    public GameObject Quiverobj;
    public GameObject Dual_Iron_Daggerobj;
    public GameObject Stickobj;
    public GameObject Small_Health_Potionobj;
    public GameObject Health_Potionobj;
    public GameObject Large_Health_Potionobj;
    public GameObject Massive_Health_Potionobj;
    public GameObject Perfect_Health_Potionobj;
    public GameObject Fireballobj;
    public GameObject Enchant_Stoneobj;
    public GameObject Hellstoneobj;
    /// <summary>
    /// Created on first use by GetEvaluationDomain and then reused by every evaluation that starts
    /// from this component.
    /// </summary>
    private EvaluationDomain cl;

    /// <summary>
    /// Each context below is built with this component as container, so every Evaluator.Eval call
    /// in this class shares this one domain.
    /// </summary>
    public virtual EvaluationDomain GetEvaluationDomain()
    {
        if (cl == null) cl = new EvaluationDomain();
        return cl;
    }

    /// <summary>
    /// Namespaces that evaluated strings can use without qualification.
    /// </summary>
    public virtual string[] GetImports()
    {
        return new string[]{"UnityEngine", "System.Collections"};
    }

    public virtual System.Reflection.Assembly[] GetAssemblyReferences()
    {
        return EvalAssemblyReferences.Value;
    }

    /// <summary>
    /// Only prix gets a starting value here; all other fields keep their defaults unless they are
    /// set elsewhere.
    /// </summary>
    public Inventaire() {
        prix = "0";
    }

    /// <summary>
    /// Only "WoodWall" and "Chest" are recognised; any other name spawns nothing. Connected games
    /// use Network.Instantiate in group 0 so the prop exists on every peer, and offline games use a
    /// local Instantiate.
    /// </summary>
    public virtual void Spawnprop(String propname, Vector3 pos, Quaternion rot) {
        if (propname == "WoodWall") {
            if (BANK.isConnected()) { Network.Instantiate(this.wwallp, pos, rot, 0); }
            else { Instantiate(this.wwallp, pos, rot); }
        }
        if (propname == "Chest") {
            if (BANK.isConnected()) { Network.Instantiate(this.chestp, pos, rot, 0); }
            else { Instantiate(this.chestp, pos, rot); }
        }
    }

    /// <summary>
    /// Spawns a copy of the player three units along world +Z and copies the worn armor, lifetime,
    /// health and mana onto it. Offline play equips the clone directly; networked play sends the
    /// equip calls as RPCs to all peers, so each peer shows the armor.
    /// </summary>
    public virtual void SummonClone(int lifetime) {
        Inventaire inv;
        if (!Network.isServer && !Network.isClient) {
            // The offset is added in world space, so the clone lands three units along world Z
            // whichever way the player faces.
            inv = (Inventaire)((GameObject)Instantiate(cloneobj, this.transform.position + new Vector3(0, 0, 3), this.transform.rotation)).GetComponent(typeof(Inventaire));
            if (this.slot31 != "Empty") {inv.Equiph(this.slot31);}
            if (this.slot32 != "Empty") {inv.Equipc(this.slot32);}
            if (this.slot33 != "Empty") {inv.Equipb(this.slot33);}
            ((PlayerCore)inv.gameObject.GetComponent(typeof(PlayerCore))).clonelife = lifetime;
            ((PlayerCore)inv.gameObject.GetComponent(typeof(PlayerCore))).health = BANK.plcore.health;
            ((PlayerCore)inv.gameObject.GetComponent(typeof(PlayerCore))).mana = BANK.plcore.mana;
        }
        else {
            inv = (Inventaire)((GameObject)Network.Instantiate(cloneobj, this.transform.position + new Vector3(0, 0, 3), this.transform.rotation, 0)).GetComponent(typeof(Inventaire));
            // Sent on the clone's own networkView, so Equiph runs on the clone's Inventaire on
            // every peer, including this one.
            if (this.slot31 != "Empty") {inv.networkView.RPC("Equiph", RPCMode.All, new object[] {this.slot31});}
            if (this.slot32 != "Empty") {inv.networkView.RPC("Equipc", RPCMode.All, new object[] {this.slot32});}
            if (this.slot33 != "Empty") {inv.networkView.RPC("Equipb", RPCMode.All, new object[] {this.slot33});}
            ((PlayerCore)inv.gameObject.GetComponent(typeof(PlayerCore))).clonelife = lifetime;
            ((PlayerCore)inv.gameObject.GetComponent(typeof(PlayerCore))).health = BANK.plcore.health;
            ((PlayerCore)inv.gameObject.GetComponent(typeof(PlayerCore))).mana = BANK.plcore.mana;
        }
    }

    /// <summary>
    /// Empties the selected hot-bar slot; with currp outside 1 to 4 it only raises picked.
    /// </summary>
    public virtual void Consume() {
        if (this.currp == 1) {this.slot1 = "Empty";}
        else {if (this.currp == 2) {this.slot2 = "Empty";}
        else {if (this.currp == 3) {this.slot3 = "Empty";}
        else {if (this.currp == 4) {this.slot4 = "Empty";}}}}
        this.picked = true;
    }

    /// <summary>
    /// Turns a clip into a sound type code for BANK.soundcenter.AutoP. nosound plays nothing.
    /// </summary>
    public virtual void PlaySon(AudioClip on) {
        if (on != this.nosound) {
        int type;
            type = 0;
            // Axe maps to 0, fist to 1 and sword to 2. Any other clip, such as choppingsound,
            // keeps the default 0.
            if (on == this.axesound) {type = 0;}
            if (on == this.swordsound) {type = 2;}
            if (on == this.fistsound) {type = 1;}
            BANK.soundcenter.AutoP(type, 20, this.transform.position);
        }
    }

    public virtual void SilenceSon() {
    }

    /// <summary>
    /// Casts a ray forward and, when it hits within range, applies damage according to the root
    /// object's tag. Offline play changes AICore or propshp hp directly. Networked play goes
    /// through BANK.plcore's Hurt methods, which take an object name or networkView. Sound, rush
    /// speed-up, item drop, the invisibility reset and quest progress are handled after the damage.
    /// </summary>
    public virtual void DamageForward(int dmg, int chance, int dur, AudioClip son) {
        Ray ray = new Ray();
        // Third-person view casts from the player's position along grapp's forward axis;
        // first-person view casts from the child Camera/cam transform along its forward axis.
        if (!BANK.fps) { ray = new Ray(this.transform.position, this.grapp.transform.TransformDirection(Vector3.forward)); }
        else { ray = new Ray(this.transform.Find("Camera").Find("cam").position, this.transform.Find("Camera").Find("cam").TransformDirection(Vector3.forward)); }
        RaycastHit hit = new RaycastHit();
        // A clone's hits do no base damage and never cause bleeding, but bonusDamage still
        // applies.
        if (((PlayerCore)this.gameObject.GetComponent(typeof(PlayerCore))).clone) {
            dmg = 0;
            chance = 0;
        }
        if (Physics.Raycast(ray, out hit) && hit.distance <= this.range) {
            String tg;
            tg = hit.transform.root.gameObject.tag;
            // Offline branch: enemy hits reduce AICore.hp directly and make the enemy target this
            // object.
            if (!Network.isClient && !Network.isServer) {
                if (tg == "Enemyy") {
                    // Example: dmg 40 with bonusDamage 10 and assassinult set removes 200 hp,
                    // while Textflash shows 190 because it receives dmg without bonusDamage.
                    if (PlayerPrefs.HasKey("assassinult")) {dmg += 150;}
                    ((AICore)hit.transform.root.transform.gameObject.GetComponent(typeof(AICore))).hp = ((AICore)hit.transform.root.transform.gameObject.GetComponent(typeof(AICore))).hp - (dmg + this.bonusDamage);
                    ((AICore)hit.transform.root.transform.gameObject.GetComponent(typeof(AICore))).SetTarget(this.gameObject);
                    BANK.plcore.Textflash(false, dmg, hit.point);
                    this.PlaySon(son);
                    if (PlayerPrefs.HasKey("rush")) {BANK.plcore.Fasten(30, 2);}
                    // The drop lands at the hit point rather than at the player.
                    if (this.droppeditem != String.Empty) {this.ThrowItemPos(this.droppeditem, hit.point);}
                }
                else {if (tg == "props" || (propshp)hit.transform.root.gameObject.GetComponent(typeof(propshp)) != null) {
                    ((propshp)hit.transform.root.gameObject.GetComponent(typeof(propshp))).hp = ((propshp)hit.transform.root.gameObject.GetComponent(typeof(propshp))).hp - (dmg + this.bonusDamage);
                    this.PlaySon(son);
                }}
            }
            else {if (tg == "Enemyy") {
                // Networked enemy hit: damage goes through HurtAI using the enemy's object name.
                // The server sets the target itself, while a client sends both positions to the
                // server's killme so the server can find the two objects.
                if (PlayerPrefs.HasKey("assassinult")) {dmg += 150;}
                BANK.plcore.HurtAI((dmg + this.bonusDamage), hit.transform.root.transform.gameObject.name);
                if (Network.isServer) {((AICore)hit.transform.root.transform.gameObject.GetComponent(typeof(AICore))).SetTarget(this.gameObject);}
                else {this.networkView.RPC("killme", RPCMode.Server, new object[] {this.transform.position, hit.transform.root.position});}
                BANK.plcore.Textflash(false, dmg, hit.point);
                this.PlaySon(son);
                if (PlayerPrefs.HasKey("rush")) {BANK.plcore.Fasten(30, 2);}
                if (this.droppeditem != String.Empty) {this.ThrowItemPos(this.droppeditem, hit.point);}
            }
            else {if (tg == "Player") {
                // Player hits are networked only. Example: dmg 40, backstab 1.4 and bonusDamage 10
                // give Round(56) + 10 = 66.
                this.backstabmult = 1f;
                if (PlayerPrefs.HasKey("backstab") && hit.collider.gameObject.name == "back") {this.backstabmult = 1.4f;}
                BANK.plcore.HurtPlayer((int)(Mathf.Round(dmg * this.backstabmult) + this.bonusDamage), hit.transform.root.transform.networkView);
                // Random.Range with ints returns 1 to 99, so chance 30 bleeds on 29 of 99 rolls
                // and chance 0 never bleeds. makeb runs only on the owner of the player who was
                // hit.
                if (UnityEngine.Random.Range(1, 100) < chance) {this.networkView.RPC("makeb", hit.transform.root.transform.networkView.owner, new object[] {dur});}
                this.PlaySon(son);
                if (PlayerPrefs.HasKey("rush")) {BANK.plcore.Fasten(30, 2);}
                if (this.droppeditem != String.Empty) {this.ThrowItemPos(this.droppeditem, hit.point);}
            }
            else {if (tg == "props" || (propshp)hit.transform.root.gameObject.GetComponent(typeof(propshp)) != null) {
                // Networked prop hit: the object is named to HurtProps instead of its hp being
                // changed here.
                BANK.plcore.HurtProps((dmg + this.bonusDamage), hit.transform.root.transform.gameObject.name);
                this.PlaySon(son);
            }}}}
            // Runs for any hit within range, whatever its tag, and sets invisiblett to -1000 when
            // both flags are on.
            if (BANK.plcore.isInvisible && BANK.plcore.returnonhit) {BANK.plcore.invisiblett = -1000;}
            // Quest hooks fire when the enemy's hp is 0 or lower after the hit, matched by the
            // AICore nom.
            if (hit.transform.root.gameObject.tag == "Enemyy" && ((AICore)hit.transform.root.gameObject.GetComponent(typeof(AICore))).hp <= 0) {
                if (((AICore)hit.transform.root.gameObject.GetComponent(typeof(AICore))).nom == "Deer" || ((AICore)hit.transform.root.gameObject.GetComponent(typeof(AICore))).nom == "Massive Deer") {BANK.questobj.ProcQ2();}
                if (((AICore)hit.transform.root.gameObject.GetComponent(typeof(AICore))).nom == "Thief") {BANK.questobj.ProcQ3();}
                if (((AICore)hit.transform.root.gameObject.GetComponent(typeof(AICore))).nom == "Forest Spider") {BANK.questobj.ProcQ4B();}
                if (((AICore)hit.transform.root.gameObject.GetComponent(typeof(AICore))).nom == "Forest's Spirit") {BANK.questobj.ProcQ4C();}
                if (((AICore)hit.transform.root.gameObject.GetComponent(typeof(AICore))).nom == "Amber Zombie") {BANK.questobj.ProcQ5();}
            }
        }
    }

    /// <summary>
    /// Puts the item into the first slot from slot5 to slot24 that holds "Empty" and returns true.
    /// Example: slot5 holds "Log" and slot6 holds "Empty", so slot6 gets the item. The hot bar is
    /// never filled here, duplicates are allowed, and a full bag shows a red message and returns
    /// false.
    /// </summary>
    public virtual bool AddItem(String item) {
        AddItemContext context = new AddItemContext(this);
        context.item = item;
        context.tamere2 = "Empty";
        context.tamere3 = context.item;
        for (context.i = 5; context.i <= 24; context.i += 1) {
            // slotN resolves to this component's field and tamere2 to the context's "Empty", so
            // the check compares the two strings.
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == tamere2")) {
                Evaluator.Eval(context, "slot" + context.i + " = tamere3");
                this.picked = true;
                return true;
            }
        }
        BANK.barreobj.Message("Your inventory is full!", Color.red);
        return false;
    }

    /// <summary>
    /// True when any of slot1 to slot24 equals the item exactly; the search stops at the first
    /// match.
    /// </summary>
    public virtual bool CheckItem(String item) {
        CheckItemContext context = new CheckItemContext(this);
        context.item = item;
        context.tamere3 = context.item;
        for (context.i = 1; context.i <= 24; context.i += 1) {
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == tamere3")) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Uses at most one potion: the lowest slot holding any potion wins. Within that slot, names
    /// are tried from Small to Perfect. The potion heals, stuns for 1, 2, 3 or 5 seconds by size,
    /// and the slot is set to "Empty".
    /// </summary>
    public virtual void CheckHealItem() {
        HealItemContext context = new HealItemContext(this);
        context.lole = "Empty";
        context.no1 = "Small_Health_Potion";
        context.no2 = "Health_Potion";
        context.no3 = "Large_Health_Potion";
        context.no4 = "Massive_Health_Potion";
        context.no5 = "Perfect_Health_Potion";
        for (context.i = 1; context.i <= 24; context.i += 1) {
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == no1")) {
                BANK.plcore.Heal(100);
                BANK.plcore.Stun(1);
                Evaluator.Eval(context, "slot" + context.i + " = lole");
                break;
            }
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == no2")) {
                BANK.plcore.Heal(500);
                BANK.plcore.Stun(2);
                Evaluator.Eval(context, "slot" + context.i + " = lole");
                break;
            }
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == no3")) {
                BANK.plcore.Heal(1200);
                BANK.plcore.Stun(3);
                Evaluator.Eval(context, "slot" + context.i + " = lole");
                break;
            }
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == no4")) {
                BANK.plcore.Heal(5000);
                BANK.plcore.Stun(5);
                Evaluator.Eval(context, "slot" + context.i + " = lole");
                break;
            }
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == no5")) {
                // Perfect_Health_Potion heals 2000 with no stun, which is less than the 5000 from
                // Massive_Health_Potion.
                BANK.plcore.Heal(2000);
                Evaluator.Eval(context, "slot" + context.i + " = lole");
                break;
            }
        }
    }

    /// <summary>
    /// Counts slots holding exactly "Silver", one per slot. Example: nb 3 with two Silver slots
    /// returns false, and nb 0 or below always returns true.
    /// </summary>
    public virtual bool CheckCash(int nb) {
        CashContext context = new CashContext(this);
        context.nb = nb;
        context.curr = 0;
        context.tamere3 = "Silver";
        for (context.i = 1; context.i <= 24; context.i += 1) {
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == tamere3")) {
                context.curr += 1;
            }
        }
        return context.curr >= context.nb;
    }

    /// <summary>
    /// Same count as CheckCash but for "Bronze"; the context fields carry a 2 suffix and belong to
    /// their own context type.
    /// </summary>
    public virtual bool CheckCashBronze(int nb2) {
        BronzeCashContext context = new BronzeCashContext(this);
        context.nb2 = nb2;
        context.curr2 = 0;
        context.tamere32 = "Bronze";
        for (context.i2 = 1; context.i2 <= 24; context.i2 += 1) {
            if ((bool)Evaluator.Eval(context, "slot" + context.i2 + " == tamere32")) {
                context.curr2 += 1;
            }
        }
        return context.curr2 >= context.nb2;
    }

    /// <summary>
    /// Clears the lowest of slot1 to slot24 that holds the item and returns true; returns false,
    /// with picked untouched, when no slot holds it.
    /// </summary>
    public virtual bool RemoveItem(String item) {
        RemoveItemContext context = new RemoveItemContext(this);
        context.item = item;
        context.tamere2 = "Empty";
        context.tamere3 = context.item;
        for (context.i = 1; context.i <= 24; context.i += 1) {
            if ((bool)Evaluator.Eval(context, "slot" + context.i + " == tamere3")) {
                Evaluator.Eval(context, "slot" + context.i + " = tamere2");
                this.picked = true;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes obj into the chest field s&lt;id&gt;. Offline play evaluates the assignment on the
    /// given chest; connected games send the chest's GameObject name to every peer's setcoffre,
    /// which finds the chest by that name.
    /// </summary>
    public virtual void SetCh(chestprop coffre, int id, String obj) {
        ChestSlotContext context = new ChestSlotContext(this);
        context.coffre = coffre;
        context.id = id;
        context.obj = obj;
        // Example: id 3 evaluates "coffre.s3 = obj".
        if (!BANK.isConnected()) { Evaluator.Eval(context, "coffre.s" + context.id + " = obj"); }
        else { this.networkView.RPC("setcoffre", RPCMode.All, new object[] { context.coffre.gameObject.name, context.id, context.obj }); }
    }

    /// <summary>
    /// Hides both helmet models, then shows the one named by armor. "none" or a name that fails
    /// IsPlainName leaves no helmet shown.
    /// </summary>
    public virtual void Equiph(String armor) {
        HelmetContext context = new HelmetContext(this);
        context.armor = armor;
        this.Iron_Helmetobj.active = false;
        this.Leather_Helmetobj.active = false;
        // Example: "Iron_Helmet" evaluates "Iron_Helmetobj.active = true".
        if (context.armor != "none" && Inventaire.IsPlainName(context.armor)) { Evaluator.Eval(context, context.armor + "obj.active = true"); }
    }

    /// <summary>
    /// Same pattern as Equiph for the three chestplate models.
    /// </summary>
    public virtual void Equipc(String armor) {
        ChestplateContext context = new ChestplateContext(this);
        context.armor = armor;
        this.Iron_Chestplateobj.active = false;
        this.Leather_Chestplateobj.active = false;
        this.Death_Tollobj.active = false;
        if (context.armor != "none" && Inventaire.IsPlainName(context.armor)) { Evaluator.Eval(context, context.armor + "obj.active = true"); }
    }

    /// <summary>
    /// Boots have two models each, so "Iron_Boots" activates Iron_Boots1obj and Iron_Boots2obj
    /// after all six boot models are hidden.
    /// </summary>
    public virtual void Equipb(String armor) {
        BootsContext context = new BootsContext(this);
        context.armor = armor;
        this.Swiftness_Boots1obj.active = false;
        this.Swiftness_Boots2obj.active = false;
        this.Leather_Boots1obj.active = false;
        this.Leather_Boots2obj.active = false;
        this.Iron_Boots1obj.active = false;
        this.Iron_Boots2obj.active = false;
        if (context.armor != "none" && Inventaire.IsPlainName(context.armor)) {
            Evaluator.Eval(context, context.armor + "1obj.active = true");
            Evaluator.Eval(context, context.armor + "2obj.active = true");
        }
    }

    /// <summary>
    /// Overwrites the selected hot-bar slot with the item, without checking what it held, but only
    /// while leitem is "Empty". Returns false when leitem is anything else or currp is outside 1 to
    /// 4.
    /// </summary>
    public virtual bool PickItem(String item) {
        if (this.leitem == "Empty") {
            // Set before the currp check, so picked becomes true even when the method then returns
            // false.
            this.picked = true;
            if (this.currp == 1) {
                this.slot1 = item;
                return true;
            }
            else {
                if (this.currp == 2) {
                    this.slot2 = item;
                    return true;
                }
                else {
                    if (this.currp == 3) {
                        this.slot3 = item;
                        return true;
                    }
                    else {
                        if (this.currp == 4) {
                            this.slot4 = item;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Drops the item at the player's position and leaves every slot unchanged; ThrowItemOther is
    /// the variant that also empties a slot.
    /// </summary>
    public virtual void ThrowItem(String item) {
        GameObject obj;
        // Networked drops use RPCMode.All, so each peer, this one included, runs spawnitem
        // locally.
        if (!Network.isClient && !Network.isServer) {
            obj = (GameObject)Instantiate(this.it2, this.transform.position, this.transform.rotation);
            ((itemfloor)obj.GetComponent(typeof(itemfloor))).item = item;
        }
        else { this.networkView.RPC("spawnitem", RPCMode.All, new object[] { item, this.transform.position }); }
        this.picked = true;
    }

    /// <summary>
    /// Drops the item like ThrowItem, then sets slot&lt;slot&gt; to "Empty" whether or not that
    /// slot held this item.
    /// </summary>
    public virtual void ThrowItemOther(String item, int slot) {
        ThrowContext context = new ThrowContext(this);
        context.item = item;
        context.slot = slot;
        if (!Network.isClient && !Network.isServer) {
            context.io2 = (GameObject)Instantiate(this.it2, this.transform.position, this.transform.rotation);
            ((itemfloor)context.io2.GetComponent(typeof(itemfloor))).item = context.item;
        }
        else { this.networkView.RPC("spawnitem", RPCMode.All, new object[] { context.item, this.transform.position }); }
        context.em = "Empty";
        // Example: slot 12 evaluates "slot12 = em", where em holds "Empty".
        Evaluator.Eval(context, "slot" + context.slot + " = em");
        this.picked = true;
    }

    /// <summary>
    /// Same as ThrowItem but drops at pos; DamageForward uses it to drop droppeditem at the hit
    /// point.
    /// </summary>
    public virtual void ThrowItemPos(String item, Vector3 pos) {
        GameObject obj;
        if (!Network.isClient && !Network.isServer) {
            obj = (GameObject)Instantiate(this.it2, pos, this.transform.rotation);
            ((itemfloor)obj.GetComponent(typeof(itemfloor))).item = item;
        }
        else { this.networkView.RPC("spawnitem", RPCMode.All, new object[] { item, pos }); }
        this.picked = true;
    }

    /// <summary>
    /// Selects the lowest hot-bar slot holding obj; when no slot among the four holds it, currp
    /// stays as it was.
    /// </summary>
    public virtual void SwitchTo(String obj) {
        if (this.slot1 == obj) {
            this.currp = 1;
            this.picked = true;
        }
        else {
            if (this.slot2 == obj) {
                this.currp = 2;
                this.picked = true;
            }
            else {
                if (this.slot3 == obj) {
                    this.currp = 3;
                    this.picked = true;
                }
                else {
                    if (this.slot4 == obj) {
                        this.currp = 4;
                        this.picked = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides every held-item model, then shows the model for item. Offline play does this locally.
    /// Networked play broadcasts itemswitch, and every peer, this one included, hides and shows the
    /// models again.
    /// </summary>
    public virtual void Switch(String item) {
        SwitchContext context = new SwitchContext(this);
        context.item = item;
        this.Emptyobj.active = false;
        this.Axeobj.active = false;
        this.Iron_Swordobj.active = false;
        this.Bronzeobj.active = false;
        this.Silverobj.active = false;
        this.Goldobj.active = false;
        this.Platinumobj.active = false;
        this.Diamondobj.active = false;
        this.Herbobj.active = false;
        this.Crystalobj.active = false;
        this.Leatherobj.active = false;
        this.Spell_Cloneobj.active = false;
        this.Wooden_Wallobj.active = false;
        this.Logobj.active = false;
        this.Iron_Daggerobj.active = false;
        this.Chestobj.active = false;
        this.Puppetobj.active = false;
        this.Light_Handobj.active = false;
        this.Pickaxeobj.active = false;
        this.Iron_Oreobj.active = false;
        this.Iron_Ingotobj.active = false;
        this.Wooden_Bowobj.active = false;
        this.Arrowobj.active = false;
        this.Mana_Bowobj.active = false;
        this.Quiverobj.active = false;
        this.Dual_Iron_Daggerobj.active = false;
        this.Stickobj.active = false;
        this.Small_Health_Potionobj.active = false;
        this.Health_Potionobj.active = false;
        this.Large_Health_Potionobj.active = false;
        this.Massive_Health_Potionobj.active = false;
        this.Perfect_Health_Potionobj.active = false;
        this.Fireballobj.active = false;
        this.Enchant_Stoneobj.active = false;
        this.Hellstoneobj.active = false;
        // Armor names have no held model, so for any of these eight the empty-hands model is shown
        // instead.
        if (context.item != "Leather_Helmet" && context.item != "Swiftness_Boots" && context.item != "Leather_Chestplate" && context.item != "Iron_Chestplate" && context.item != "Iron_Helmet" && context.item != "Death_Toll" && context.item != "Leather_Boots" && context.item != "Iron_Boots") {
            // Offline, a name that fails IsPlainName leaves every held model hidden.
            if (!Network.isClient && !Network.isServer) { if (Inventaire.IsPlainName(context.item)) { Evaluator.Eval(context, context.item + "obj.active = true"); } }
            else { this.networkView.RPC("itemswitch", RPCMode.All, new object[] { context.item }); }
        }
        else if (!Network.isClient && !Network.isServer) { Evaluator.Eval(context, "Emptyobj.active = true"); }
        else { this.networkView.RPC("itemswitch", RPCMode.All, new object[] { "Empty" }); }
    }

    public virtual void Main() {
    }

    /// <summary>
    /// Runs on each peer that receives it and places the item with identity rotation, while the
    /// offline drop paths use the player's rotation.
    /// </summary>
    [RPC]
    public virtual void spawnitem(String itemname, Vector3 itempos) {
        GameObject obj;
        obj = (GameObject)Instantiate(this.it2, itempos, Quaternion.identity);
        ((itemfloor)obj.GetComponent(typeof(itemfloor))).item = itemname;
    }

    /// <summary>
    /// Finds the chest by its GameObject name on this peer and writes obj into field s&lt;id&gt;.
    /// GameObject.Find returns the first active object with that name.
    /// </summary>
    [RPC]
    public virtual void setcoffre(String nom, int id, String obj) {
        RemoteChestContext context = new RemoteChestContext(this);
        context.nom = nom;
        context.id = id;
        context.obj = obj;
        context.yyy = (chestprop)GameObject.Find(context.nom).GetComponent(typeof(chestprop));
        Evaluator.Eval(context, "yyy.s" + context.id + " = obj");
    }

    /// <summary>
    /// Receiving side of Switch: same hiding list, then the model whose field is named item plus
    /// "obj". "Empty" shows Emptyobj.
    /// </summary>
    [RPC]
    public virtual void itemswitch(String item) {
        ItemSwitchContext context = new ItemSwitchContext(this);
        context.item = item;
        this.Emptyobj.active = false;
        this.Axeobj.active = false;
        this.Iron_Swordobj.active = false;
        this.Bronzeobj.active = false;
        this.Silverobj.active = false;
        this.Goldobj.active = false;
        this.Platinumobj.active = false;
        this.Diamondobj.active = false;
        this.Herbobj.active = false;
        this.Crystalobj.active = false;
        this.Leatherobj.active = false;
        this.Spell_Cloneobj.active = false;
        this.Iron_Daggerobj.active = false;
        this.Wooden_Wallobj.active = false;
        this.Logobj.active = false;
        this.Chestobj.active = false;
        this.Puppetobj.active = false;
        this.Light_Handobj.active = false;
        this.Pickaxeobj.active = false;
        this.Iron_Oreobj.active = false;
        this.Iron_Ingotobj.active = false;
        this.Wooden_Bowobj.active = false;
        this.Arrowobj.active = false;
        this.Mana_Bowobj.active = false;
        this.Quiverobj.active = false;
        this.Dual_Iron_Daggerobj.active = false;
        this.Stickobj.active = false;
        this.Small_Health_Potionobj.active = false;
        this.Health_Potionobj.active = false;
        this.Large_Health_Potionobj.active = false;
        this.Massive_Health_Potionobj.active = false;
        this.Perfect_Health_Potionobj.active = false;
        this.Fireballobj.active = false;
        this.Enchant_Stoneobj.active = false;
        this.Hellstoneobj.active = false;
        if (Inventaire.IsPlainName(context.item)) { Evaluator.Eval(context, context.item + "obj.active = true"); }
    }

    /// <summary>
    /// Picks the clip by key and plays it at pos. An unknown key keeps whatever clip univSound
    /// already had and plays that.
    /// </summary>
    [RPC]
    public virtual void sonn(String son, Vector3 pos) {
        if (son == "Fist") {BANK.univSound.clip = this.fistsound;}
        if (son == "Sword") {BANK.univSound.clip = this.swordsound;}
        if (son == "Axe") {BANK.univSound.clip = this.axesound;}
        if (son == "Chop") {BANK.univSound.clip = this.choppingsound;}
        if (son == "Mine") {BANK.univSound.clip = this.minningsound;}
        ((playS)BANK.univSound.gameObject.GetComponent(typeof(playS))).jouer(pos);
    }

    /// <summary>
    /// RPC form of Equiph, with the same rule for "none" and for names that fail IsPlainName.
    /// </summary>
    [RPC]
    public virtual void equipMPh(String item) {
        RemoteHelmetContext context = new RemoteHelmetContext(this);
        context.item = item;
        this.Iron_Helmetobj.active = false;
        this.Leather_Helmetobj.active = false;
        if (context.item != "none" && Inventaire.IsPlainName(context.item)) { Evaluator.Eval(context, context.item + "obj.active = true"); }
    }

    /// <summary>
    /// RPC form of Equipc.
    /// </summary>
    [RPC]
    public virtual void equipMPc(String item) {
        RemoteChestplateContext context = new RemoteChestplateContext(this);
        context.item = item;
        this.Iron_Chestplateobj.active = false;
        this.Leather_Chestplateobj.active = false;
        this.Death_Tollobj.active = false;
        if (context.item != "none" && Inventaire.IsPlainName(context.item)) { Evaluator.Eval(context, context.item + "obj.active = true"); }
    }

    /// <summary>
    /// RPC form of Equipb; a boots name again activates its 1obj and 2obj models.
    /// </summary>
    [RPC]
    public virtual void equipMPb(String item) {
        RemoteBootsContext context = new RemoteBootsContext(this);
        context.item = item;
        this.Swiftness_Boots1obj.active = false;
        this.Swiftness_Boots2obj.active = false;
        this.Leather_Boots1obj.active = false;
        this.Leather_Boots2obj.active = false;
        this.Iron_Boots1obj.active = false;
        this.Iron_Boots2obj.active = false;
        if (context.item != "none" && Inventaire.IsPlainName(context.item)) {
            Evaluator.Eval(context, context.item + "1obj.active = true");
            Evaluator.Eval(context, context.item + "2obj.active = true");
        }
    }

    /// <summary>
    /// Reads the Animation of the item's held model through evaluation, then cross-fades to the
    /// "Hit" clip over 0.05 seconds.
    /// </summary>
    [RPC]
    public virtual void itemanim(String item) {
        ItemAnimContext context = new ItemAnimContext(this);
        context.item = item;
        context.anima = null;
        if (Inventaire.IsPlainName(context.item)) {
            // Example: "Iron_Sword" evaluates "anima = Iron_Swordobj.animation".
            Evaluator.Eval(context, "anima = " + context.item + "obj.animation");
            context.anima.CrossFade("Hit", 0.05f);
        }
    }

    /// <summary>
    /// Applies bleeding to the local BANK.plcore of the peer that receives the call; DamageForward
    /// sends it only to the owner of the player who was hit.
    /// </summary>
    [RPC]
    public virtual void makeb(int dur) {
        BANK.plcore.Bleed(dur);
    }

    [RPC]
    public virtual void stopSon() {
        BANK.univSound.Stop();
    }

    /// <summary>
    /// Runs on the server for a client's hit. It finds the player and the enemy near the two
    /// positions that were sent and makes the enemy target that player.
    /// </summary>
    [RPC]
    public virtual void killme(Vector3 pl, Vector3 en) {
        // Each position is searched within 0.7 units.
        Collider[] nearPlayer = Physics.OverlapSphere(pl, 0.7f);
        Collider[] nearEnemy = Physics.OverlapSphere(en, 0.7f);
        GameObject pl2 = null;
        GameObject en2 = null;
        for (int i1 = 0; i1 < nearPlayer.Length; i1 += 1) {
            // When several matching colliders overlap, the last one in the array wins. With no
            // player found, pl2 stays null and SetTarget receives null.
            if (nearPlayer[i1].transform.root.gameObject.tag == "Player") {pl2 = nearPlayer[i1].transform.root.gameObject;}
        }
        for (int i = 0; i < nearEnemy.Length; i += 1) {
            if (nearEnemy[i].transform.root.gameObject.tag == "Enemyy") {en2 = nearEnemy[i].transform.root.gameObject;}
        }
        // An enemy that moved away from the position sent is not found and keeps its target.
        if (en2 != null) ((AICore)en2.GetComponent(typeof(AICore))).SetTarget(pl2);
    }

    /// <summary>
    /// Same lookup as killme, then sets the enemy's target, hp and dmg to the values received.
    /// </summary>
    [RPC]
    public virtual void setsoldier(Vector3 pl, Vector3 en, int hp2, int dmg2) {
        Collider[] nearPlayer = Physics.OverlapSphere(pl, 0.7f);
        Collider[] nearEnemy = Physics.OverlapSphere(en, 0.7f);
        GameObject pl2 = null;
        GameObject en2 = null;
        for (int i1 = 0; i1 < nearPlayer.Length; i1 += 1) {
            if (nearPlayer[i1].transform.root.gameObject.tag == "Player") {pl2 = nearPlayer[i1].transform.root.gameObject;}
        }
        for (int i = 0; i < nearEnemy.Length; i += 1) {
            if (nearEnemy[i].transform.root.gameObject.tag == "Enemyy") {en2 = nearEnemy[i].transform.root.gameObject;}
        }
        ((AICore)en2.GetComponent(typeof(AICore))).SetTarget(pl2);
        ((AICore)en2.GetComponent(typeof(AICore))).hp = hp2;
        ((AICore)en2.GetComponent(typeof(AICore))).dmg = dmg2;
    }

    /// <summary>
    /// Copies BANK.gm.sampleItem into the numbered field; for example, slot 3 evaluates
    /// "BANK.gm.item3 = BANK.gm.sampleItem".
    /// </summary>
    [RPC]
    public virtual void Buygmitem(int slot) {
        BuyItemContext context = new BuyItemContext(this);
        context.slot = slot;
        Evaluator.Eval(context, "BANK.gm.item" + context.slot + " = BANK.gm.sampleItem");
    }

    /// <summary>
    /// Forwards the item, price and owner name to BANK.gm.AddItemSell on the receiving peer.
    /// </summary>
    [RPC]
    public virtual void Addgmitem(String it, int pri, String ow) {
        BANK.gm.AddItemSell(it, pri, ow);
    }

    [RPC]
    public virtual void Addgmcash(int am, String prop) {
        BANK.gm.AddCash(am, prop);
    }

    /// <summary>
    /// Copies BANK.gm.sampleCash into field cash&lt;slot&gt;, in the same way Buygmitem does for
    /// items.
    /// </summary>
    [RPC]
    public virtual void Takegmcash(int slot) {
        TakeCashContext context = new TakeCashContext(this);
        context.slot = slot;
        Evaluator.Eval(context, "BANK.gm.cash" + context.slot + " = BANK.gm.sampleCash");
    }

    /// <summary>
    /// Every peer receives it, but only the peer whose BANK.namee equals who shows the message;
    /// alertspam uses the same rule.
    /// </summary>
    [RPC]
    public virtual void alertbuy(String who) {
        if (BANK.namee == who) {BANK.barreobj.Message("Someone bought something from you!", Color.white);}
    }

    [RPC]
    public virtual void alertspam(String who) {
        if (BANK.namee == who) {BANK.barreobj.Message("Host signaled one of your sale as a spam", Color.red);}
    }

    /// <summary>
    /// Accepts only letters, digits and underscores, because the name is pasted into evaluated
    /// code. Example: "Iron_Sword" passes, while "Iron Sword" and empty or null strings return
    /// false, so no model is shown.
    /// </summary>
    private static bool IsPlainName(String name) {
        if (String.IsNullOrEmpty(name)) { return false; }
        foreach (char c in name) {
            if (!Char.IsLetterOrDigit(c) && c != '_') { return false; }
        }
        return true;
    }

    /// <summary>
    /// Each nested context has public fields that evaluated strings refer to by name; the
    /// constructor taking a container ties the context to this component's evaluation domain.
    /// </summary>
    [Serializable]
    public class SlotContext : EvaluationContext
    {
        public int i;
        public String tamere;
        public int i2;
        public String tamere2;
        public String iii;
        public SlotContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public SlotContext() { }
    }

    [Serializable]
    public class ActionContext : EvaluationContext
    {
        public int i;
        public Inventaire inv;
        public String tamere;
        public String ttop;
        public GameObject proj1;
        public int red;
        public int chh;
        public RaycastHit hitww;
        public String ttn;
        public ActionContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public ActionContext() { }
    }

    [Serializable]
    public class MenuContext : EvaluationContext
    {
        public int iv;
        public String[] tempitemes;
        public String leitemes;
        public int leleveles;
        public String[] tempitemhs;
        public String leitemhs;
        public int lelevelhs;
        public int decal;
        public int lol1;
        public String ite;
        public String se;
        public int pr;
        public int i1;
        public int lol2;
        public String ite2;
        public String se2;
        public int pr2;
        public String ye;
        public int prix2;
        public int lol3;
        public String ow3;
        public int am3;
        public int a5;
        public int o;
        public MenuContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public MenuContext() { }
    }

    /// <summary>
    /// For AddItem, tamere2 holds "Empty", tamere3 the item, and i the slot index built into each
    /// string.
    /// </summary>
    [Serializable]
    public class AddItemContext : EvaluationContext
    {
        public String tamere2;
        public String tamere3;
        public int i;
        public String item;
        public AddItemContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public AddItemContext() { }
    }

    [Serializable]
    public class CheckItemContext : EvaluationContext
    {
        public String tamere3;
        public int i;
        public String item;
        public CheckItemContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public CheckItemContext() { }
    }

    /// <summary>
    /// lole holds "Empty" for clearing a slot, and no1 to no5 hold the five potion names in the
    /// order they are tried.
    /// </summary>
    [Serializable]
    public class HealItemContext : EvaluationContext
    {
        public String lole;
        public String no1;
        public String no2;
        public String no3;
        public String no4;
        public String no5;
        public int i;
        public HealItemContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public HealItemContext() { }
    }

    [Serializable]
    public class CashContext : EvaluationContext
    {
        public int nb;
        public int curr;
        public String tamere3;
        public int i;
        public CashContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public CashContext() { }
    }

    [Serializable]
    public class BronzeCashContext : EvaluationContext
    {
        public int nb2;
        public int curr2;
        public String tamere32;
        public int i2;
        public BronzeCashContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public BronzeCashContext() { }
    }

    /// <summary>
    /// For RemoveItem the roles are the reverse of AddItem: tamere3 is matched and tamere2,
    /// "Empty", is written.
    /// </summary>
    [Serializable]
    public class RemoveItemContext : EvaluationContext
    {
        public String tamere2;
        public String tamere3;
        public int i;
        public String item;
        public RemoveItemContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public RemoveItemContext() { }
    }

    [Serializable]
    public class CraftContext : EvaluationContext
    {
        public String[] tempitem1;
        public String leitem1;
        public int lelevel1;
        public String[] tempitem2;
        public String leitem2;
        public int lelevel2;
        public String slottA;
        public String slottB;
        public CraftContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public CraftContext() { }
    }

    /// <summary>
    /// Holds the chest, the field number and the value for the "coffre.s&lt;id&gt; = obj"
    /// assignment in SetCh.
    /// </summary>
    [Serializable]
    public class ChestSlotContext : EvaluationContext
    {
        public chestprop coffre;
        public int id;
        public String obj;
        public ChestSlotContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public ChestSlotContext() { }
    }

    [Serializable]
    public class HelmetContext : EvaluationContext
    {
        public String armor;
        public HelmetContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public HelmetContext() { }
    }

    [Serializable]
    public class ChestplateContext : EvaluationContext
    {
        public String armor;
        public ChestplateContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public ChestplateContext() { }
    }

    [Serializable]
    public class BootsContext : EvaluationContext
    {
        public String armor;
        public BootsContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public BootsContext() { }
    }

    /// <summary>
    /// io2 keeps the dropped object offline, and em holds "Empty" for clearing the slot.
    /// </summary>
    [Serializable]
    public class ThrowContext : EvaluationContext
    {
        public GameObject io2;
        public String em;
        public String item;
        public int slot;
        public ThrowContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public ThrowContext() { }
    }

    [Serializable]
    public class SwitchContext : EvaluationContext
    {
        public String item;
        public SwitchContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public SwitchContext() { }
    }

    /// <summary>
    /// yyy is the chest found by name in setcoffre, and the evaluated assignment targets it.
    /// </summary>
    [Serializable]
    public class RemoteChestContext : EvaluationContext
    {
        public chestprop yyy;
        public String nom;
        public int id;
        public String obj;
        public RemoteChestContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public RemoteChestContext() { }
    }

    [Serializable]
    public class ItemSwitchContext : EvaluationContext
    {
        public String item;
        public ItemSwitchContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public ItemSwitchContext() { }
    }

    [Serializable]
    public class RemoteHelmetContext : EvaluationContext
    {
        public String item;
        public RemoteHelmetContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public RemoteHelmetContext() { }
    }

    [Serializable]
    public class RemoteChestplateContext : EvaluationContext
    {
        public String item;
        public RemoteChestplateContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public RemoteChestplateContext() { }
    }

    [Serializable]
    public class RemoteBootsContext : EvaluationContext
    {
        public String item;
        public RemoteBootsContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public RemoteBootsContext() { }
    }

    /// <summary>
    /// anima receives the evaluated Animation reference, which itemanim then cross-fades.
    /// </summary>
    [Serializable]
    public class ItemAnimContext : EvaluationContext
    {
        public Animation anima;
        public String item;
        public ItemAnimContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public ItemAnimContext() { }
    }

    /// <summary>
    /// slot is pasted into the BANK.gm field name; TakeCashContext plays the same role for cash
    /// fields.
    /// </summary>
    [Serializable]
    public class BuyItemContext : EvaluationContext
    {
        public int slot;
        public BuyItemContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public BuyItemContext() { }
    }

    [Serializable]
    public class TakeCashContext : EvaluationContext
    {
        public int slot;
        public TakeCashContext(IEvaluationDomainProvider container) : base(container)
        {
        }
        public TakeCashContext() { }
    }
}
