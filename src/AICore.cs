/*
 * Runs one enemy creature. It patrols or wanders, spots players and chases them, hits them in
 * melee, regains health, calls same-named allies and casts a snare. On death it drops loot, pays
 * experience and arms AutoD to revive or remove it. The server and offline play run the AI; the
 * server sends hp (titboutondebeurre), pose (posend) and clips (anim, animreverse) to the other
 * peers. A connected client does not run the chase or damage logic; it takes its state from those
 * RPCs. Damage and experience for remote players go through gothit and defeated, which run on that
 * player's owner and apply to BANK.plcore.
 */
using System;
using UnityEngine;

[Serializable]
public class AICore : MonoBehaviour
{
    /// <summary>
    /// Picks a special ability; only AISpells.PlantSnare is acted on here, cast during a chase once
    /// health drops below half.
    /// </summary>
    public AISpells AISpell;

    public bool hasNoAnims;

    /// <summary>
    /// Current health. The Inspector value also becomes the maximum, because Start copies it into
    /// mhp; on clients the server overwrites it every frame.
    /// </summary>
    public int hp;

    public int mhp;

    public string nom;

    public float speed;

    public float runspeed;

    /// <summary>
    /// Patrol loop. Start replaces element 0 with the spawn position on the server or offline. An
    /// empty array switches the creature to returning to fist or to random wandering.
    /// </summary>
    public Vector3[] waypoints;

    /// <summary>
    /// Index of the waypoint being walked to; it moves on when the creature comes within 1.2 units
    /// and wraps to 0 after the last.
    /// </summary>
    public int curwp;

    public GameObject target;

    public int dmg;

    public float atkSpeed;

    /// <summary>
    /// Time after which the next melee hit may land; after each hit it is set to now plus
    /// 1/atkSpeed.
    /// </summary>
    public float tt;

    public float detectionRange;

    public float atkRange;

    /// <summary>
    /// Distance at or beyond which a chased target is dropped, checked every frame of a chase.
    /// </summary>
    public float loseRange;

    public float scantime;

    public Vector3 oldplace;

    public GameObject[] loots;

    public int exp;

    public int lvl;

    public NavMeshAgent ag;

    public bool dead;

    /// <summary>
    /// Radius in which same-nom creatures are handed this creature's target; zero or less turns the
    /// alert off.
    /// </summary>
    public float alertr;

    /// <summary>
    /// Home point when there are no waypoints, taken once from the position shortly after Start. It
    /// is also the centre that limits random wandering through randomWpMaxDistance.
    /// </summary>
    public Vector3 fist;

    /// <summary>
    /// Next time regeneration may tick; ticks are 0.5 s apart and happen only with no target.
    /// </summary>
    public float regentt;

    public int regenn;

    /// <summary>
    /// Set at the moment of death; the next Update clears it, halts the agent and plays the Death
    /// clip.
    /// </summary>
    public bool playa;

    /// <summary>
    /// Delay handed to AutoD.ad on death, after which the object is revived or destroyed.
    /// </summary>
    public float timetores;

    /// <summary>
    /// Percent chance, rolled separately for each entry of loots; 100 (the constructor default)
    /// drops all and 0 drops none.
    /// </summary>
    public int lootchance;

    public Transform mate;

    /// <summary>
    /// Set through OnBecameVisible and OnBecameInvisible on the root's AICore; the health bar is
    /// drawn only while it is true.
    /// </summary>
    public bool isVis;

    public int deathSound;

    /// <summary>
    /// When true, clips live on the child named animobj instead of this object, and network
    /// animation goes through animreverse instead of anim.
    /// </summary>
    public bool reversedAnims;

    /// <summary>
    /// With no target, a new destination within randomWpRange on x and z is drawn after a random
    /// delay between randomWpDelayMin and randomWpDelayMax.
    /// </summary>
    public bool useRandomWp;

    public float randomWpRange;

    public float randomWpDelayMin;

    public float randomWpDelayMax;

    /// <summary>
    /// A drawn point farther than this from fist does not push the delay timer ahead, so another
    /// point is drawn the next frame.
    /// </summary>
    public float randomWpMaxDistance;

    [NonSerialized]
    public float randomWptt;

    [NonSerialized]
    public float fisttt;

    [NonSerialized]
    public bool avoidRotS;

    [NonSerialized]
    public float spelltt;

    [NonSerialized]
    public float spelldelaytt;

    [NonSerialized]
    public bool doingspell;

    public GameObject plantsnareobj;

    public AICore()
    {
        lootchance = 100;
    }

    public virtual void Start()
    {
        // mhp takes the configured hp here, so hp must hold the full health value before Start
        // runs.
        mhp = hp;
        spelltt = Time.fixedTime;
        if (waypoints.Length > 0)
        {
            // Only the side that runs the AI (server or offline) rewrites the first waypoint to
            // the spawn position.
            if (Network.isServer || !Network.isServer && !Network.isClient)
            {
                waypoints[0] = transform.position;
            }
        }

        fisttt = Time.fixedTime;
        ag = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
        // Offline there is no peer to talk to, so the NetworkView is switched off.
        if (!Network.isClient && !Network.isServer)
        {
            networkView.enabled = false;
        }

        // The server names the object with 15 characters drawn at random from letters and digits.
        // It sends the name to every other peer through shareid, so all peers use the same name
        // for this creature.
        if (Network.isServer)
        {
            string id = string.Empty;
            string pool = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            for (int i = 0; i < 15; i++)
            {
                id = id + pool[UnityEngine.Random.Range(0, pool.Length)];
            }

            gameObject.name = id;
            networkView.RPC("shareid", RPCMode.Others, id);
        }

        // Patrol begins at the second waypoint because the first is the spawn point. With exactly
        // one waypoint, the creature keeps to that one.
        curwp = waypoints.Length > 1 ? 1 : 0;
    }

    /// <summary>
    /// Stops all clips on this object's own Animation: directly offline, or on every peer through
    /// the anims RPC when connected. It does not reach the animobj child.
    /// </summary>
    public virtual void res()
    {
        if (!Network.isServer && !Network.isClient)
        {
            animation.Stop();
        }
        else
        {
            networkView.RPC("anims", RPCMode.All);
        }
    }

    /// <summary>
    /// Runs the creature each frame in four stages: hp broadcast and wandering, the deferred death
    /// clip, the AI, then clip choice. The AI has a server branch and an offline branch that match
    /// step for step. They differ in using RPCs or direct calls for clips, damage, experience and
    /// the snare.
    /// </summary>
    public virtual void Update()
    {
        // hp goes to all other peers every frame; they mirror it and mark the creature dead at
        // zero or below.
        if (Network.isServer)
        {
            networkView.RPC("titboutondebeurre", RPCMode.Others, hp);
        }

        // This block runs on the server, or whenever BANK.isConnected() returns false.
        if (!BANK.isConnected() || Network.isServer)
        {
            if (target == null && useRandomWp)
            {
                // The point is drawn at the current height within plus or minus randomWpRange on x
                // and z. Example: at (10, 0, 10) with randomWpRange 5 it lies between (5, 0, 5)
                // and (15, 0, 15). The agent heads there even when the point is too far from fist;
                // only the timer reset depends on that distance.
                if (Time.fixedTime > randomWptt)
                {
                    ag.SetDestination(new Vector3(transform.position.x + UnityEngine.Random.Range(-randomWpRange, randomWpRange), transform.position.y, transform.position.z + UnityEngine.Random.Range(-randomWpRange, randomWpRange)));
                    if (Vector3.Distance(ag.destination, fist) < randomWpMaxDistance)
                    {
                        randomWptt = Time.fixedTime + UnityEngine.Random.Range(randomWpDelayMin, randomWpDelayMax);
                    }
                }
            }

            // Level grows with damage rate and maximum health. Example: dmg 10, atkSpeed 1, mhp
            // 100 gives sqrt(10)/3 ≈ 1.05 plus sqrt(100)/5 = 2, so 3.05 rounds up to lvl 4 and exp
            // 140. Both are recomputed every frame, so changed stats count at once.
            lvl = (int)Mathf.Ceil(Mathf.Sqrt(dmg * atkSpeed) / 3 + Mathf.Sqrt(mhp) / 5);
            exp = lvl * 35;
            if (waypoints.Length == 0)
            {
                // With no waypoints, the home point is taken once, 0.2 s after Start; setting
                // fisttt to infinity stops later updates.
                if (Time.fixedTime > fisttt + 0.2f)
                {
                    fist = transform.position;
                    fisttt = Mathf.Infinity;
                }
            }
        }

        // playa is set by the death code further down, so the Death clip plays on the Update after
        // the one that found hp at zero. Offline the clip plays directly and the server sends it
        // to all peers.
        if (playa)
        {
            playa = false;
            ag.SetDestination(transform.position);
            if (!Network.isServer && !Network.isClient)
            {
                if (!reversedAnims)
                {
                    animation.CrossFade("Death", 0.1f);
                }
                else
                {
                    transform.Find("animobj").animation.CrossFade("Death", 0.1f);
                }
            }
            else
            {
                if (Network.isServer)
                {
                    if (!reversedAnims)
                    {
                        networkView.RPC("anim", RPCMode.All, "Death", 0.1f, 1f);
                    }
                    else
                    {
                        networkView.RPC("animreverse", RPCMode.All, "Death", 0.1f, 1f);
                    }
                }
            }
        }

        Collider[] nearby;
        Vector3 toTarget;
        GameObject[] allies;
        int hitIndex;
        Collider[] hits;
        int hitCount;
        int allyIndex;
        GameObject[] allyList;
        int allyCount;
        int localHitIndex;
        Collider[] localHits;
        int localHitCount;
        int localAllyIndex;
        GameObject[] localAllyList;
        int localAllyCount;
        // Server AI: the death check first, then either idle patrol with regeneration and
        // detection, or chase with attack, alert and snare. A target is the root object of a
        // collider tagged Player.
        if (Network.isServer)
        {
            if (!dead)
            {
                // Death is handled once, since dead makes later frames skip this block. Loot is
                // rolled, the agent halts, experience is paid, the death sound plays and AutoD is
                // armed with timetores.
                if (hp <= 0)
                {
                    if (!dead)
                    {
                        dropall();
                        playa = true;
                        ag.SetDestination(transform.position);
                        // The server's own player gets experience directly; a remote killer gets
                        // it through the defeated RPC sent to that player's owner. A kill with no
                        // target gives no experience.
                        if (target == BANK.plcore.gameObject)
                        {
                            BANK.plcore.GetExp(exp);
                        }
                        else if (target != null)
                        {
                            networkView.RPC("defeated", target.networkView.owner, exp);
                        }

                        // A deathSound of 0 means silence; any other value goes to
                        // BANK.soundcenter.AutoP with 40 and the position.
                        if (deathSound != 0)
                        {
                            BANK.soundcenter.AutoP(deathSound, 40, transform.position);
                        }

                        ((AutoD)GetComponent(typeof(AutoD))).ad(timetores);
                        dead = true;
                    }
                }

                // A target that lost the Player tag is dropped before the chase below reads it.
                if (target != null && target.tag != "Player")
                {
                    target = null;
                }

                if (target == null)
                {
                    // Regeneration: every 0.5 s without a target, hp rises by regenn, capped at
                    // mhp. Example: hp 95, regenn 10 and mhp 100 give 100, not 105.
                    if (Time.fixedTime > regentt)
                    {
                        if (hp + regenn <= mhp)
                        {
                            hp = hp + regenn;
                        }
                        else
                        {
                            hp = mhp;
                        }

                        regentt = Time.fixedTime + 0.5f;
                    }

                    ag.speed = speed;
                    // Without waypoints the creature walks back to fist, unless wandering, which
                    // sets its own destination above.
                    if (waypoints.Length > 0)
                    {
                        ag.SetDestination(waypoints[curwp]);
                    }
                    else
                    {
                        if (!useRandomWp)
                        {
                            ag.SetDestination(fist);
                        }
                    }

                    if (waypoints.Length > 0)
                    {
                        // Example: with 3 waypoints and curwp starting at 1, the order runs 1, 2,
                        // 0, 1 and so on.
                        if (Vector3.Distance(transform.position, waypoints[curwp]) <= 1.2f)
                        {
                            if (curwp == waypoints.Length - 1)
                            {
                                curwp = 0;
                            }
                            else
                            {
                                curwp++;
                            }
                        }
                    }

                    // Every collider within detectionRange is checked. The loop does not stop at a
                    // match, so the last Player-rooted collider in the array becomes the target.
                    if (detectionRange > 0)
                    {
                        nearby = Physics.OverlapSphere(transform.position, detectionRange);
                        hitIndex = 0;
                        hits = nearby;
                        for (hitCount = hits.Length; hitIndex < hitCount; hitIndex++)
                        {
                            if (hits[hitIndex].transform.root.gameObject.tag == "Player")
                            {
                                target = hits[hitIndex].transform.root.gameObject;
                            }
                        }
                    }
                }
                else
                {
                    // A chase runs at runspeed instead of speed.
                    ag.speed = runspeed;
                    if (Vector3.Distance(transform.position, target.transform.position) <= atkRange)
                    {
                        // Each hit plays Hit on all peers, deals dmg and sets the cooldown to
                        // 1/atkSpeed seconds; atkSpeed 2 allows a hit every 0.5 s.
                        if (Time.fixedTime > tt)
                        {
                            if (!reversedAnims)
                            {
                                networkView.RPC("anim", RPCMode.All, "Hit", 0.05f, 1f);
                            }
                            else
                            {
                                networkView.RPC("animreverse", RPCMode.All, "Hit", 0.05f, 1f);
                            }

                            // The server's own player takes damage directly; a remote player gets
                            // it through gothit, run on that player's owner.
                            if (target == BANK.plcore.gameObject)
                            {
                                ((PlayerCore)target.GetComponent(typeof(PlayerCore))).TakeDamage(dmg, Network.player, false);
                            }
                            else
                            {
                                networkView.RPC("gothit", target.networkView.owner, dmg, Network.player);
                            }

                            tt = Time.fixedTime + 1 / atkSpeed;
                            // Setting the destination to the creature's own position halts the
                            // agent after a hit.
                            ag.SetDestination(transform.position);
                        }

                        // The agent is halted once on entering range; avoidRotS then stays true
                        // until the target leaves range.
                        if (!avoidRotS)
                        {
                            ag.SetDestination(transform.position);
                            avoidRotS = true;
                        }

                        // Quaternion.Slerp clamps its factor to 1, so on any frame longer than 1
                        // ms this is the full look rotation. Only its y component is copied into
                        // the current rotation.
                        toTarget = target.transform.position - transform.position;
                        float turnY = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toTarget), 1000 * Time.deltaTime).y;
                        Quaternion facing = transform.rotation;
                        facing.y = turnY;
                        transform.rotation = facing;
                    }
                    else
                    {
                        // Out of range, the agent follows the target's current position each frame
                        // and the range-entry halt is re-armed.
                        avoidRotS = false;
                        ag.SetDestination(target.transform.position);
                    }

                    // Dropping the target here sends the creature back to patrol and regeneration
                    // on the next frame.
                    if (Vector3.Distance(transform.position, target.transform.position) >= loseRange)
                    {
                        target = null;
                    }
                    else
                    {
                        // Every object tagged Enemyy is mapped to its root object. Each one within
                        // alertr whose AICore has the same nom, other than this creature, is given
                        // this target.
                        if (alertr > 0)
                        {
                            allies = GameObject.FindGameObjectsWithTag("Enemyy");
                            allyIndex = 0;
                            allyList = allies;
                            for (allyCount = allyList.Length; allyIndex < allyCount; allyIndex++)
                            {
                                allyList[allyIndex] = allyList[allyIndex].transform.root.gameObject;
                                if (Vector3.Distance(transform.position, allyList[allyIndex].transform.position) <= alertr)
                                {
                                    if (((AICore)allyList[allyIndex].GetComponent(typeof(AICore))).nom == nom)
                                    {
                                        if (allyList[allyIndex] != gameObject)
                                        {
                                            ((AICore)allyList[allyIndex].GetComponent(typeof(AICore))).target = target;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A target dropped at loseRange above gets no snare.
                    if (AISpell == AISpells.PlantSnare && target != null)
                    {
                        // Below half of mhp (integer halving: mhp 101 gives 50), a cast starts at
                        // most every 13 s by playing AISpell on all peers. One second later the
                        // plantsnare RPC runs on the target's owner.
                        if (hp < mhp / 2)
                        {
                            if (Time.fixedTime > spelltt + 13)
                            {
                                networkView.RPC("anim", RPCMode.All, "AISpell", 0.4f, 1f);
                                doingspell = true;
                                spelldelaytt = Time.fixedTime;
                                spelltt = Time.fixedTime;
                            }

                            if (doingspell)
                            {
                                if (Time.fixedTime > spelldelaytt + 1)
                                {
                                    networkView.RPC("plantsnare", target.networkView.owner);
                                    doingspell = false;
                                }
                            }
                        }
                    }
                }

                // Position and rotation go to all other peers every frame while alive, and posend
                // applies them as they are.
                networkView.RPC("posend", RPCMode.Others, transform.position, transform.rotation);
            }
        }

        // Offline AI: the same stages as the server branch, with clips played directly, damage
        // applied to PlayerCore directly and plantsnare called locally.
        if (!Network.isClient && !Network.isServer)
        {
            if (!dead)
            {
                if (hp <= 0)
                {
                    if (!dead)
                    {
                        dropall();
                        playa = true;
                        ag.SetDestination(transform.position);
                        // Offline, all experience goes to the local player, whatever the target.
                        BANK.plcore.GetExp(exp);
                        if (deathSound != 0)
                        {
                            BANK.soundcenter.AutoP(deathSound, 40, transform.position);
                        }

                        ((AutoD)GetComponent(typeof(AutoD))).ad(timetores);
                        dead = true;
                    }
                }

                if (target != null && target.tag != "Player")
                {
                    target = null;
                }

                if (target == null)
                {
                    if (Time.fixedTime > regentt)
                    {
                        if (hp + regenn <= mhp)
                        {
                            hp = hp + regenn;
                        }
                        else
                        {
                            hp = mhp;
                        }

                        regentt = Time.fixedTime + 0.5f;
                    }

                    ag.speed = speed;
                    if (waypoints.Length > 0)
                    {
                        ag.SetDestination(waypoints[curwp]);
                    }
                    else
                    {
                        if (!useRandomWp)
                        {
                            ag.SetDestination(fist);
                        }
                    }

                    if (waypoints.Length > 0)
                    {
                        if (Vector3.Distance(transform.position, waypoints[curwp]) <= 1.2f)
                        {
                            if (curwp == waypoints.Length - 1)
                            {
                                curwp = 0;
                            }
                            else
                            {
                                curwp++;
                            }
                        }
                    }

                    if (detectionRange > 0)
                    {
                        nearby = Physics.OverlapSphere(transform.position, detectionRange);
                        localHitIndex = 0;
                        localHits = nearby;
                        for (localHitCount = localHits.Length; localHitIndex < localHitCount; localHitIndex++)
                        {
                            if (localHits[localHitIndex].transform.root.gameObject.tag == "Player")
                            {
                                target = localHits[localHitIndex].transform.root.gameObject;
                            }
                        }
                    }
                }
                else
                {
                    ag.speed = runspeed;
                    if (Vector3.Distance(transform.position, target.transform.position) <= atkRange)
                    {
                        if (Time.fixedTime > tt)
                        {
                            if (!reversedAnims)
                            {
                                animation.CrossFade("Hit", 0.05f);
                            }
                            else
                            {
                                transform.Find("animobj").animation.CrossFade("Hit", 0.05f);
                            }

                            ((PlayerCore)target.GetComponent(typeof(PlayerCore))).TakeDamage(dmg, Network.player, false);
                            tt = Time.fixedTime + 1 / atkSpeed;
                            ag.SetDestination(transform.position);
                        }

                        if (!avoidRotS)
                        {
                            ag.SetDestination(transform.position);
                            avoidRotS = true;
                        }

                        toTarget = target.transform.position - transform.position;
                        float turnY = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toTarget), 1000 * Time.deltaTime).y;
                        Quaternion facing = transform.rotation;
                        facing.y = turnY;
                        transform.rotation = facing;
                    }
                    else
                    {
                        avoidRotS = false;
                        ag.SetDestination(target.transform.position);
                    }

                    if (Vector3.Distance(transform.position, target.transform.position) >= loseRange)
                    {
                        target = null;
                    }
                    else
                    {
                        if (alertr > 0)
                        {
                            allies = GameObject.FindGameObjectsWithTag("Enemyy");
                            localAllyIndex = 0;
                            localAllyList = allies;
                            for (localAllyCount = localAllyList.Length; localAllyIndex < localAllyCount; localAllyIndex++)
                            {
                                localAllyList[localAllyIndex] = localAllyList[localAllyIndex].transform.root.gameObject;
                                if (Vector3.Distance(transform.position, localAllyList[localAllyIndex].transform.position) <= alertr)
                                {
                                    if (((AICore)localAllyList[localAllyIndex].GetComponent(typeof(AICore))).nom == nom)
                                    {
                                        if (localAllyList[localAllyIndex] != gameObject)
                                        {
                                            ((AICore)localAllyList[localAllyIndex].GetComponent(typeof(AICore))).target = target;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (AISpell == AISpells.PlantSnare)
                    {
                        if (hp < mhp / 2)
                        {
                            if (Time.fixedTime > spelltt + 13)
                            {
                                animation.CrossFade("AISpell", 0.4f);
                                doingspell = true;
                                spelldelaytt = Time.fixedTime;
                                spelltt = Time.fixedTime;
                            }

                            if (doingspell)
                            {
                                if (Time.fixedTime > spelldelaytt + 1)
                                {
                                    // Called directly, plantsnare acts on BANK.plcore, the local
                                    // player.
                                    plantsnare();
                                    doingspell = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Clip choice for living creatures that have clips. Nothing changes while AISpell plays,
        // so the cast clip runs to its end. The server and offline play pick the same clip; the
        // server sends it through anim or animreverse, offline plays it directly.
        if (!dead)
        {
            if (!hasNoAnims)
            {
                if (!reversedAnims)
                {
                    if (!animation.IsPlaying("AISpell"))
                    {
                        if (Network.isServer)
                        {
                            if (waypoints.Length == 0)
                            {
                                // A creature without waypoints idles only when no clip is playing.
                                // Creatures named Deer, Young Deer or Massive Deer never get Idle
                                // here.
                                if (!animation.isPlaying)
                                {
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                networkView.RPC("anim", RPCMode.All, "Idle", 0.3f, 1f);
                                            }
                                        }
                                    }
                                }
                            }

                            // A patrolling creature walks at normal clip speed whenever it has no
                            // target.
                            if (waypoints.Length > 0)
                            {
                                if (target == null)
                                {
                                    networkView.RPC("anim", RPCMode.All, "Walk", 0.1f, 1f);
                                }
                            }

                            if (waypoints.Length == 0)
                            {
                                if (target == null)
                                {
                                    // Without waypoints, Walk plays while the destination is more
                                    // than 2 units away on the ground plane; height is ignored.
                                    if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) > 2)
                                    {
                                        networkView.RPC("anim", RPCMode.All, "Walk", 0.1f, 1f);
                                    }
                                }
                            }

                            // During a chase, Walk runs at 1.6 times speed unless Hit is playing,
                            // so the attack clip is not cut off.
                            if (target != null)
                            {
                                if (!animation.IsPlaying("Hit"))
                                {
                                    networkView.RPC("anim", RPCMode.All, "Walk", 0.1f, 1.6f);
                                }
                            }
                        }

                        if (!Network.isClient && !Network.isServer)
                        {
                            if (waypoints.Length == 0)
                            {
                                if (!animation.isPlaying)
                                {
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                animation.CrossFade("Idle", 0.3f);
                                            }
                                        }
                                    }
                                }
                            }

                            if (waypoints.Length > 0)
                            {
                                if (target == null)
                                {
                                    animation["Walk"].speed = 1;
                                    animation.CrossFade("Walk", 0.1f);
                                }
                            }

                            if (waypoints.Length == 0)
                            {
                                if (target == null)
                                {
                                    if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) > 2)
                                    {
                                        animation["Walk"].speed = 1;
                                        animation.CrossFade("Walk", 0.1f);
                                    }
                                }
                            }

                            if (target != null)
                            {
                                if (!animation.IsPlaying("Hit"))
                                {
                                    animation["Walk"].speed = 1.6f;
                                    animation.CrossFade("Walk", 0.1f);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Same choices as above, applied to the Animation on the animobj child.
                    if (!transform.Find("animobj").animation.IsPlaying("AISpell"))
                    {
                        if (Network.isServer)
                        {
                            if (waypoints.Length == 0)
                            {
                                if (!transform.Find("animobj").animation.isPlaying)
                                {
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                networkView.RPC("animreverse", RPCMode.All, "Idle", 0.3f, 1f);
                                            }
                                        }
                                    }
                                }
                            }

                            if (waypoints.Length > 0)
                            {
                                if (target == null)
                                {
                                    networkView.RPC("animreverse", RPCMode.All, "Walk", 0.1f, 1f);
                                }
                            }

                            if (waypoints.Length == 0)
                            {
                                if (target == null)
                                {
                                    if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) > 2)
                                    {
                                        networkView.RPC("animreverse", RPCMode.All, "Walk", 0.1f, 1f);
                                    }
                                }
                            }

                            if (target != null)
                            {
                                if (!transform.Find("animobj").animation.IsPlaying("Hit"))
                                {
                                    networkView.RPC("animreverse", RPCMode.All, "Walk", 0.1f, 1.6f);
                                }
                            }
                        }

                        if (!Network.isClient && !Network.isServer)
                        {
                            if (waypoints.Length == 0)
                            {
                                if (!transform.Find("animobj").animation.isPlaying)
                                {
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                transform.Find("animobj").animation.CrossFade("Idle", 0.3f);
                                            }
                                        }
                                    }
                                }
                            }

                            if (waypoints.Length > 0)
                            {
                                if (target == null)
                                {
                                    transform.Find("animobj").animation["Walk"].speed = 1;
                                    transform.Find("animobj").animation.CrossFade("Walk", 0.1f);
                                }
                            }

                            if (waypoints.Length == 0)
                            {
                                if (target == null)
                                {
                                    if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) > 2)
                                    {
                                        transform.Find("animobj").animation["Walk"].speed = 1;
                                        transform.Find("animobj").animation.CrossFade("Walk", 0.1f);
                                    }
                                }
                            }

                            if (target != null)
                            {
                                if (!transform.Find("animobj").animation.IsPlaying("Hit"))
                                {
                                    transform.Find("animobj").animation["Walk"].speed = 1.6f;
                                    transform.Find("animobj").animation.CrossFade("Walk", 0.1f);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the chase target directly; the next AI frame clears a target that lacks the Player tag.
    /// </summary>
    public virtual void SetTarget(GameObject tar)
    {
        target = tar;
    }

    /// <summary>
    /// Random.Range(0, 100) returns 0 to 99, so each entry drops when its roll is below lootchance.
    /// </summary>
    public virtual void dropall()
    {
        int index = 0;
        GameObject[] drops = loots;
        for (int count = drops.Length; index < count; index++)
        {
            if (UnityEngine.Random.Range(0, 100) < lootchance)
            {
                ThrowItem(drops[index]);
            }
        }
    }

    /// <summary>
    /// Spawns the item at the creature's pose. Offline it is a plain local copy; when connected it
    /// goes through Network.Instantiate in group 0, so the other peers get it too.
    /// </summary>
    public virtual void ThrowItem(GameObject item)
    {
        if (!Network.isClient && !Network.isServer)
        {
            Instantiate(item, transform.position, transform.rotation);
        }
        else
        {
            Network.Instantiate(item, transform.position, transform.rotation, 0);
        }
    }

    /// <summary>
    /// Draws a red health box and a name and level label 2 units above the creature. This needs the
    /// creature alive and visible, within 35 units of the local player, and with no Inventaire
    /// panel (inventory, equipment, craft, NPC) open.
    /// </summary>
    public virtual void OnGUI()
    {
        if (!dead)
        {
            if (isVis)
            {
                if (Vector3.Distance(transform.position, BANK.plcore.transform.position) <= 35)
                {
                    if (!((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inInv)
                    {
                        if (!((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inEqu)
                        {
                            if (!((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inCraft)
                            {
                                if (!((Inventaire)BANK.plcore.GetComponent(typeof(Inventaire))).inNPC)
                                {
                                    Vector3 screenPos = BANK.camer.WorldToScreenPoint(transform.position + new Vector3(0, 2, 0));
                                    // WorldToScreenPoint measures y from the bottom of the screen
                                    // and GUI from the top, so y is flipped.
                                    screenPos.y = Screen.height - screenPos.y;
                                    // A point behind the camera has a negative depth and no place
                                    // on screen.
                                    if (screenPos.z > 0)
                                    {
                                        GUI.color = Color.red;
                                        GUI.Box(new Rect(screenPos.x, screenPos.y, 150, 20), hp + " / " + mhp + " Health");
                                        GUI.color = Color.white;
                                        GUI.Label(new Rect(screenPos.x, screenPos.y + 20, 200, 30), nom + " ( LvL: " + lvl + " )");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the flag on the root's AICore, so a renderer on a child object can mark the whole
    /// creature visible.
    /// </summary>
    public virtual void OnBecameVisible()
    {
        ((AICore)transform.root.GetComponent(typeof(AICore))).isVis = true;
    }

    public virtual void OnBecameInvisible()
    {
        ((AICore)transform.root.GetComponent(typeof(AICore))).isVis = false;
    }

    /// <summary>
    /// Runs on the killer's machine and adds the experience to its local player.
    /// </summary>
    [RPC]
    public virtual void defeated(int exx)
    {
        BANK.plcore.GetExp(exx);
    }

    /// <summary>
    /// Runs on the hit player's machine and applies the damage to its local player, passing the
    /// sender's NetworkPlayer as the attacker.
    /// </summary>
    [RPC]
    public virtual void gothit(int dmg, NetworkPlayer who)
    {
        BANK.plcore.TakeDamage(dmg, who, false);
    }

    /// <summary>
    /// Gives a client's copy the name chosen by the server in Start.
    /// </summary>
    [RPC]
    public virtual void shareid(string id)
    {
        gameObject.name = id;
    }

    /// <summary>
    /// Mirrors the server's hp. At zero or below the creature is marked dead, which stops its clip
    /// choice and health bar on this peer.
    /// </summary>
    [RPC]
    public virtual void titboutondebeurre(int hp2)
    {
        hp = hp2;
        if (hp2 <= 0)
        {
            dead = true;
        }
    }

    /// <summary>
    /// Sets the clip's playback speed before cross-fading to it over time seconds; the clip must
    /// exist on this object's Animation.
    /// </summary>
    [RPC]
    public virtual void anim(string curra, float time, float spe)
    {
        gameObject.animation[curra].speed = spe;
        gameObject.animation.CrossFade(curra, time);
    }

    /// <summary>
    /// Same as anim, applied to the Animation on the animobj child.
    /// </summary>
    [RPC]
    public virtual void animreverse(string curra, float time, float spe)
    {
        transform.Find("animobj").gameObject.animation[curra].speed = spe;
        transform.Find("animobj").gameObject.animation.CrossFade(curra, time);
    }

    [RPC]
    public virtual void anims()
    {
        gameObject.animation.Stop();
    }

    /// <summary>
    /// Snaps to the server's pose with no smoothing.
    /// </summary>
    [RPC]
    public virtual void posend(Vector3 pos, Quaternion rot)
    {
        transform.position = pos;
        transform.rotation = rot;
    }

    /// <summary>
    /// Acts on whichever player is local where it runs: it calls Stun(2), deals 50 damage and
    /// spawns plantsnareobj at that player. The spawn goes through Network.Instantiate when
    /// BANK.isConnected() is true.
    /// </summary>
    [RPC]
    public virtual void plantsnare()
    {
        BANK.plcore.Stun(2);
        BANK.plcore.TakeDamage(50, Network.player, false);
        if (BANK.isConnected())
        {
            Network.Instantiate(plantsnareobj, BANK.plcore.transform.position, Quaternion.identity, 0);
        }
        else
        {
            Instantiate(plantsnareobj, BANK.plcore.transform.position, Quaternion.identity);
        }
    }

    public virtual void Main()
    {
    }
}
