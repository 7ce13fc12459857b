using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Array = System.Array;

[Serializable]
public class AICore : MonoBehaviour
{
    public AISpells AISpell;

    public bool hasNoAnims;

    public int hp;

    public int mhp;

    public string nom;

    public float speed;

    public float runspeed;

    public Vector3[] waypoints;

    public int curwp;

    public GameObject target;

    public int dmg;

    public float atkSpeed;

    public float tt;

    public float detectionRange;

    public float atkRange;

    public float loseRange;

    public float scantime;

    public Vector3 oldplace;

    public GameObject[] loots;

    public int exp;

    public int lvl;

    public NavMeshAgent ag;

    public bool dead;

    public float alertr;

    public Vector3 fist;

    public float regentt;

    public int regenn;

    public bool playa;

    public float timetores;

    public int lootchance;

    public Transform mate;

    public bool isVis;

    public int deathSound;

    public bool reversedAnims;

    public bool useRandomWp;

    public float randomWpRange;

    public float randomWpDelayMin;

    public float randomWpDelayMax;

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
        // mhp is taken from the inspector hp at start, so hp is the starting value and mhp the cap
        // for regeneration, the half-health spell check and respawn.
        mhp = hp;
        spelltt = Time.fixedTime;
        if (((Array)waypoints).Length > 0)
        {
            // Only the server or an offline game rewrites the first waypoint, so the patrol loop
            // returns to the spawn point. Clients keep the authored value.
            if (Network.isServer || !Network.isServer && !Network.isClient)
            {
                waypoints[0] = ((Component)this).transform.position;
            }
        }

        fisttt = Time.fixedTime;
        ag = (NavMeshAgent)((Component)this).GetComponent(typeof(NavMeshAgent));
        // Offline there is no connection, so the network view is turned off and only local code
        // paths run.
        if (!Network.isClient && !Network.isServer)
        {
            ((Behaviour)((Component)this).networkView).enabled = false;
        }

        // The server names the object with a random 15-character id and sends it to the others, so
        // every peer refers to the same instance by the same name.
        if (Network.isServer)
        {
            string id = string.Empty;
            string pool = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            for (int i = 0; i < 15; i++)
            {
                id = RuntimeServices.op_Addition(id, pool[UnityEngine.Random.Range(0, Extensions.get_length(pool))]);
            }

            ((UnityEngine.Object)((Component)this).gameObject).name = id;
            ((Component)this).networkView.RPC("shareid", RPCMode.@Others, id);
        }

        // Patrol begins at the second waypoint because the first is the spawn point. With exactly
        // one waypoint, the creature keeps to that one.
        curwp = ((Array)waypoints).Length > 1 ? 1 : 0;
    }

    public virtual void res()
    {
        if (!Network.isServer && !Network.isClient)
        {
            ((Component)this).animation.Stop();
        }
        else
        {
            ((Component)this).networkView.RPC("anims", RPCMode.@All);
        }
    }

    public virtual void Update()
    {
        // The server pushes hp every frame; clients take it in titboutondebeurre and mark the
        // creature dead at zero or below.
        if (Network.isServer)
        {
            ((Component)this).networkView.RPC("titboutondebeurre", RPCMode.@Others, hp);
        }

        // Wandering and the spawn anchor are worked out only offline or on the server; connected
        // clients just follow posend.
        if (!BANK.isConnected() || Network.isServer)
        {
            if (target == null && useRandomWp)
            {
                if (!(Time.fixedTime <= randomWptt))
                {
                    ag.SetDestination(new Vector3(((Component)this).transform.position.x + UnityEngine.Random.Range(-randomWpRange, randomWpRange), ((Component)this).transform.position.y, ((Component)this).transform.position.z + UnityEngine.Random.Range(-randomWpRange, randomWpRange)));
                    // A new wander delay is set only when the picked point lies within
                    // randomWpMaxDistance of fist. Otherwise randomWptt stays expired, and a new
                    // point is tried on the next frame.
                    if (!(Vector3.Distance(ag.destination, fist) >= randomWpMaxDistance))
                    {
                        randomWptt = Time.fixedTime + UnityEngine.Random.Range(randomWpDelayMin, randomWpDelayMax);
                    }
                }
            }

            // Level comes from damage throughput and max health, rounded up. For dmg 10, atkSpeed
            // 1 and mhp 100: sqrt(10)/3 is about 1.05, sqrt(100)/5 is 2, so lvl is 4 and exp is
            // 140.
            lvl = (int)Mathf.Ceil(Mathf.Sqrt(dmg * atkSpeed) / 3 + Mathf.Sqrt(mhp) / 5);
            // Experience is recalculated every frame from lvl, so setting exp in the inspector has
            // no lasting effect here.
            exp = lvl * 35;
            if (((Array)waypoints).Length == 0)
            {
                // With no waypoints, the home point is recorded 0.2 s after Start, so the agent
                // has settled first. Setting fisttt to infinity makes this run only once.
                if (!(Time.fixedTime <= fisttt + 0.200000003f))
                {
                    fist = ((Component)this).transform.position;
                    fisttt = Mathf.Infinity;
                }
            }
        }

        // playa is a one-shot flag raised on death. It stops the agent and plays Death once,
        // locally offline or through an RPC from the server.
        if (playa)
        {
            playa = false;
            ag.SetDestination(((Component)this).transform.position);
            if (!Network.isServer && !Network.isClient)
            {
                if (!reversedAnims)
                {
                    ((Component)this).animation.CrossFade("Death", 0.100000001f);
                }
                else
                {
                    ((Component)((Component)this).transform.Find("animobj")).animation.CrossFade("Death", 0.100000001f);
                }
            }
            else
            {
                if (Network.isServer)
                {
                    if (!reversedAnims)
                    {
                        ((Component)this).networkView.RPC("anim", RPCMode.@All, "Death", 0.100000001f, 1f);
                    }
                    else
                    {
                        ((Component)this).networkView.RPC("animreverse", RPCMode.@All, "Death", 0.100000001f, 1f);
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
        if (Network.isServer)
        {
            if (!dead)
            {
                // The inner check of dead repeats the outer one. Once dead is set, the drop,
                // reward and despawn steps never run again for this life.
                if (hp <= 0)
                {
                    if (!dead)
                    {
                        dropall();
                        playa = true;
                        ag.SetDestination(((Component)this).transform.position);
                        // The server's own player gets experience directly; a remote killer gets
                        // it through the defeated RPC sent to that player's owner. A kill with no
                        // target gives no experience.
                        if (target == ((Component)BANK.plcore).gameObject)
                        {
                            BANK.plcore.GetExp(exp);
                        }
                        else if (target != null)
                        {
                            ((Component)this).networkView.RPC("defeated", target.networkView.owner, exp);
                        }

                        if (deathSound != 0)
                        {
                            BANK.soundcenter.AutoP(deathSound, 40, ((Component)this).transform.position);
                        }

                        ((AutoD)((Component)this).GetComponent(typeof(AutoD))).ad(timetores);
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
                    // Health regenerates only with no target, by regenn every 0.5 s, capped at
                    // mhp. For hp 95, mhp 100 and regenn 10, hp becomes 100, not 105.
                    if (!(Time.fixedTime <= regentt))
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
                    if (((Array)waypoints).Length > 0)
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

                    if (((Array)waypoints).Length > 0)
                    {
                        // A waypoint counts as reached within 1.2 units, and then the index wraps
                        // from the last back to 0.
                        if (!(Vector3.Distance(((Component)this).transform.position, waypoints[curwp]) > 1.20000005f))
                        {
                            if (curwp == ((Array)waypoints).Length - 1)
                            {
                                curwp = 0;
                            }
                            else
                            {
                                curwp++;
                            }
                        }
                    }

                    // A detectionRange of zero or below turns off detection, so the creature only
                    // fights when a target is set by SetTarget or by an ally's alert.
                    if (!(detectionRange <= 0))
                    {
                        nearby = Physics.OverlapSphere(((Component)this).transform.position, detectionRange);
                        hitIndex = 0;
                        hits = nearby;
                        for (hitCount = ((Array)hits).Length; hitIndex < hitCount; hitIndex++)
                        {
                            // Colliders are judged by their root object's tag. The last Player
                            // root found in the sphere wins, and the target is the root object.
                            if (((Component)((Component)hits[hitIndex]).transform.root).gameObject.tag == "Player")
                            {
                                target = ((Component)((Component)hits[hitIndex]).transform.root).gameObject;
                            }
                        }
                    }
                }
                else
                {
                    ag.speed = runspeed;
                    // Within attack range, it swings once every 1/atkSpeed seconds. An atkSpeed of
                    // 1.5 gives a hit about every 0.67 s, and an atkSpeed of 0 gives an infinite
                    // delay.
                    if (!(Vector3.Distance(((Component)this).transform.position, target.transform.position) > atkRange))
                    {
                        if (!(Time.fixedTime <= tt))
                        {
                            if (!reversedAnims)
                            {
                                ((Component)this).networkView.RPC("anim", RPCMode.@All, "Hit", 0.0500000007f, 1f);
                            }
                            else
                            {
                                ((Component)this).networkView.RPC("animreverse", RPCMode.@All, "Hit", 0.0500000007f, 1f);
                            }

                            if (target == ((Component)BANK.plcore).gameObject)
                            {
                                ((PlayerCore)target.GetComponent(typeof(PlayerCore))).TakeDamage(dmg, Network.player, false);
                            }
                            else
                            {
                                ((Component)this).networkView.RPC("gothit", target.networkView.owner, dmg, Network.player);
                            }

                            tt = Time.fixedTime + 1 / atkSpeed;
                            ag.SetDestination(((Component)this).transform.position);
                        }

                        // On entering attack range, the agent is stopped once. avoidRotS is reset
                        // when the target moves out of range, so the next approach stops it again.
                        if (!avoidRotS)
                        {
                            ag.SetDestination(((Component)this).transform.position);
                            avoidRotS = true;
                        }

                        toTarget = target.transform.position - ((Component)this).transform.position;
                        // Only the y part of the slerped quaternion is copied into the current
                        // rotation, without renormalising. The step 1000 * deltaTime is usually
                        // above 1, so it nearly snaps to the target.
                        float turnY = Quaternion.Slerp(((Component)this).transform.rotation, Quaternion.LookRotation(toTarget), 1000 * Time.deltaTime).y;
                        Quaternion facing = ((Component)this).transform.rotation;
                        facing.y = turnY;
                        ((Component)this).transform.rotation = facing;
                    }
                    else
                    {
                        avoidRotS = false;
                        ag.SetDestination(target.transform.position);
                    }

                    // At loseRange or beyond the chase is dropped. Inside it, same-nom creatures
                    // tagged "Enemyy" within alertr are given this target every frame.
                    if (!(Vector3.Distance(((Component)this).transform.position, target.transform.position) < loseRange))
                    {
                        target = null;
                    }
                    else
                    {
                        if (!(alertr <= 0))
                        {
                            allies = GameObject.FindGameObjectsWithTag("Enemyy");
                            allyIndex = 0;
                            allyList = allies;
                            for (allyCount = ((Array)allyList).Length; allyIndex < allyCount; allyIndex++)
                            {
                                // Each found object is swapped for its root in the array, so the
                                // distance, the AICore lookup and the self check all use the root.
                                // A root without AICore throws.
                                allyList[allyIndex] = ((Component)allyList[allyIndex].transform.root).gameObject;
                                if (!(Vector3.Distance(((Component)this).transform.position, allyList[allyIndex].transform.position) > alertr))
                                {
                                    if (((AICore)allyList[allyIndex].GetComponent(typeof(AICore))).nom == nom)
                                    {
                                        if (allyList[allyIndex] != ((Component)this).gameObject)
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
                        // The snare is cast only below half of mhp, at most once every 13 s. The
                        // effect lands 1 s after the cast animation starts, through doingspell and
                        // spelldelaytt.
                        if (hp < mhp / 2)
                        {
                            if (!(Time.fixedTime <= spelltt + 13))
                            {
                                ((Component)this).networkView.RPC("anim", RPCMode.@All, "AISpell", 0.4f, 1f);
                                doingspell = true;
                                spelldelaytt = Time.fixedTime;
                                spelltt = Time.fixedTime;
                            }

                            if (doingspell)
                            {
                                if (!(Time.fixedTime <= spelldelaytt + 1))
                                {
                                    ((Component)this).networkView.RPC("plantsnare", target.networkView.owner);
                                    doingspell = false;
                                }
                            }
                        }
                    }
                }

                ((Component)this).networkView.RPC("posend", RPCMode.@Others, ((Component)this).transform.position, ((Component)this).transform.rotation);
            }
        }

        // This is the offline copy of the server logic. It uses local animation and calls instead
        // of RPCs, and it always treats BANK.plcore as the target. Keep the two in step.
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
                        ag.SetDestination(((Component)this).transform.position);
                        BANK.plcore.GetExp(exp);
                        if (deathSound != 0)
                        {
                            BANK.soundcenter.AutoP(deathSound, 40, ((Component)this).transform.position);
                        }

                        ((AutoD)((Component)this).GetComponent(typeof(AutoD))).ad(timetores);
                        dead = true;
                    }
                }

                if (target != null && target.tag != "Player")
                {
                    target = null;
                }

                if (target == null)
                {
                    if (!(Time.fixedTime <= regentt))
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
                    if (((Array)waypoints).Length > 0)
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

                    if (((Array)waypoints).Length > 0)
                    {
                        if (!(Vector3.Distance(((Component)this).transform.position, waypoints[curwp]) > 1.20000005f))
                        {
                            if (curwp == ((Array)waypoints).Length - 1)
                            {
                                curwp = 0;
                            }
                            else
                            {
                                curwp++;
                            }
                        }
                    }

                    if (!(detectionRange <= 0))
                    {
                        nearby = Physics.OverlapSphere(((Component)this).transform.position, detectionRange);
                        localHitIndex = 0;
                        localHits = nearby;
                        for (localHitCount = ((Array)localHits).Length; localHitIndex < localHitCount; localHitIndex++)
                        {
                            if (((Component)((Component)localHits[localHitIndex]).transform.root).gameObject.tag == "Player")
                            {
                                target = ((Component)((Component)localHits[localHitIndex]).transform.root).gameObject;
                            }
                        }
                    }
                }
                else
                {
                    ag.speed = runspeed;
                    if (!(Vector3.Distance(((Component)this).transform.position, target.transform.position) > atkRange))
                    {
                        if (!(Time.fixedTime <= tt))
                        {
                            if (!reversedAnims)
                            {
                                ((Component)this).animation.CrossFade("Hit", 0.0500000007f);
                            }
                            else
                            {
                                ((Component)((Component)this).transform.Find("animobj")).animation.CrossFade("Hit", 0.0500000007f);
                            }

                            ((PlayerCore)target.GetComponent(typeof(PlayerCore))).TakeDamage(dmg, Network.player, false);
                            tt = Time.fixedTime + 1 / atkSpeed;
                            ag.SetDestination(((Component)this).transform.position);
                        }

                        if (!avoidRotS)
                        {
                            ag.SetDestination(((Component)this).transform.position);
                            avoidRotS = true;
                        }

                        toTarget = target.transform.position - ((Component)this).transform.position;
                        float turnY = Quaternion.Slerp(((Component)this).transform.rotation, Quaternion.LookRotation(toTarget), 1000 * Time.deltaTime).y;
                        Quaternion facing = ((Component)this).transform.rotation;
                        facing.y = turnY;
                        ((Component)this).transform.rotation = facing;
                    }
                    else
                    {
                        avoidRotS = false;
                        ag.SetDestination(target.transform.position);
                    }

                    if (!(Vector3.Distance(((Component)this).transform.position, target.transform.position) < loseRange))
                    {
                        target = null;
                    }
                    else
                    {
                        if (!(alertr <= 0))
                        {
                            allies = GameObject.FindGameObjectsWithTag("Enemyy");
                            localAllyIndex = 0;
                            localAllyList = allies;
                            for (localAllyCount = ((Array)localAllyList).Length; localAllyIndex < localAllyCount; localAllyIndex++)
                            {
                                localAllyList[localAllyIndex] = ((Component)localAllyList[localAllyIndex].transform.root).gameObject;
                                if (!(Vector3.Distance(((Component)this).transform.position, localAllyList[localAllyIndex].transform.position) > alertr))
                                {
                                    if (((AICore)localAllyList[localAllyIndex].GetComponent(typeof(AICore))).nom == nom)
                                    {
                                        if (localAllyList[localAllyIndex] != ((Component)this).gameObject)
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
                            if (!(Time.fixedTime <= spelltt + 13))
                            {
                                ((Component)this).animation.CrossFade("AISpell", 0.400000006f);
                                doingspell = true;
                                spelldelaytt = Time.fixedTime;
                                spelltt = Time.fixedTime;
                            }

                            if (doingspell)
                            {
                                if (!(Time.fixedTime <= spelldelaytt + 1))
                                {
                                    plantsnare();
                                    doingspell = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        if (!dead)
        {
            if (!hasNoAnims)
            {
                if (!reversedAnims)
                {
                    // Movement and idle animations wait while the AISpell animation plays, so they
                    // do not cut off the cast.
                    if (!((Component)this).animation.IsPlaying("AISpell"))
                    {
                        if (Network.isServer)
                        {
                            if (Extensions.get_length(waypoints) == 0)
                            {
                                if (!((Component)this).animation.isPlaying)
                                {
                                    // The three deer names never get the Idle animation forced on
                                    // them when no animation is playing.
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                ((Component)this).networkView.RPC("anim", RPCMode.@All, "Idle", 0.300000012f, 1f);
                                            }
                                        }
                                    }
                                }
                            }

                            if (Extensions.get_length(waypoints) > 0)
                            {
                                if (target == null)
                                {
                                    ((Component)this).networkView.RPC("anim", RPCMode.@All, "Walk", 0.100000001f, 1f);
                                }
                            }

                            if (((Array)waypoints).Length == 0)
                            {
                                if (target == null)
                                {
                                    // With no waypoints, Walk plays only while the destination is
                                    // more than 2 units away on the horizontal plane; height is
                                    // ignored.
                                    if (!(Vector2.Distance(new Vector2(((Component)this).transform.position.x, ((Component)this).transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) <= 2))
                                    {
                                        ((Component)this).networkView.RPC("anim", RPCMode.@All, "Walk", 0.100000001f, 1f);
                                    }
                                }
                            }

                            // While chasing, Walk plays at 1.6x speed unless Hit is playing, so
                            // the attack animation is not cut off.
                            if (target != null)
                            {
                                if (!((Component)this).animation.IsPlaying("Hit"))
                                {
                                    ((Component)this).networkView.RPC("anim", RPCMode.@All, "Walk", 0.100000001f, 1.60000002f);
                                }
                            }
                        }

                        if (!Network.isClient && !Network.isServer)
                        {
                            if (Extensions.get_length(waypoints) == 0)
                            {
                                if (!((Component)this).animation.isPlaying)
                                {
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                ((Component)this).animation.CrossFade("Idle", 0.300000012f);
                                            }
                                        }
                                    }
                                }
                            }

                            if (Extensions.get_length(waypoints) > 0)
                            {
                                if (target == null)
                                {
                                    ((Component)this).animation["Walk"].speed = 1;
                                    ((Component)this).animation.CrossFade("Walk", 0.100000001f);
                                }
                            }

                            if (((Array)waypoints).Length == 0)
                            {
                                if (target == null)
                                {
                                    if (!(Vector2.Distance(new Vector2(((Component)this).transform.position.x, ((Component)this).transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) <= 2))
                                    {
                                        ((Component)this).animation["Walk"].speed = 1;
                                        ((Component)this).animation.CrossFade("Walk", 0.100000001f);
                                    }
                                }
                            }

                            if (target != null)
                            {
                                if (!((Component)this).animation.IsPlaying("Hit"))
                                {
                                    ((Component)this).animation["Walk"].speed = 1.60000002f;
                                    ((Component)this).animation.CrossFade("Walk", 0.100000001f);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!((Component)((Component)this).transform.Find("animobj")).animation.IsPlaying("AISpell"))
                    {
                        if (Network.isServer)
                        {
                            if (Extensions.get_length(waypoints) == 0)
                            {
                                if (!((Component)((Component)this).transform.Find("animobj")).animation.isPlaying)
                                {
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                ((Component)this).networkView.RPC("animreverse", RPCMode.@All, "Idle", 0.300000012f, 1f);
                                            }
                                        }
                                    }
                                }
                            }

                            if (Extensions.get_length(waypoints) > 0)
                            {
                                if (target == null)
                                {
                                    ((Component)this).networkView.RPC("animreverse", RPCMode.@All, "Walk", 0.100000001f, 1f);
                                }
                            }

                            if (((Array)waypoints).Length == 0)
                            {
                                if (target == null)
                                {
                                    if (!(Vector2.Distance(new Vector2(((Component)this).transform.position.x, ((Component)this).transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) <= 2))
                                    {
                                        ((Component)this).networkView.RPC("animreverse", RPCMode.@All, "Walk", 0.100000001f, 1f);
                                    }
                                }
                            }

                            if (target != null)
                            {
                                if (!((Component)((Component)this).transform.Find("animobj")).animation.IsPlaying("Hit"))
                                {
                                    ((Component)this).networkView.RPC("animreverse", RPCMode.@All, "Walk", 0.100000001f, 1.60000002f);
                                }
                            }
                        }

                        if (!Network.isClient && !Network.isServer)
                        {
                            if (Extensions.get_length(waypoints) == 0)
                            {
                                if (!((Component)((Component)this).transform.Find("animobj")).animation.isPlaying)
                                {
                                    if (nom != "Deer")
                                    {
                                        if (nom != "Young Deer")
                                        {
                                            if (nom != "Massive Deer")
                                            {
                                                ((Component)((Component)this).transform.Find("animobj")).animation.CrossFade("Idle", 0.300000012f);
                                            }
                                        }
                                    }
                                }
                            }

                            if (Extensions.get_length(waypoints) > 0)
                            {
                                if (target == null)
                                {
                                    ((Component)((Component)this).transform.Find("animobj")).animation["Walk"].speed = 1;
                                    ((Component)((Component)this).transform.Find("animobj")).animation.CrossFade("Walk", 0.100000001f);
                                }
                            }

                            if (((Array)waypoints).Length == 0)
                            {
                                if (target == null)
                                {
                                    if (!(Vector2.Distance(new Vector2(((Component)this).transform.position.x, ((Component)this).transform.position.z), new Vector2(ag.destination.x, ag.destination.z)) <= 2))
                                    {
                                        ((Component)((Component)this).transform.Find("animobj")).animation["Walk"].speed = 1;
                                        ((Component)((Component)this).transform.Find("animobj")).animation.CrossFade("Walk", 0.100000001f);
                                    }
                                }
                            }

                            if (target != null)
                            {
                                if (!((Component)((Component)this).transform.Find("animobj")).animation.IsPlaying("Hit"))
                                {
                                    ((Component)((Component)this).transform.Find("animobj")).animation["Walk"].speed = 1.60000002f;
                                    ((Component)((Component)this).transform.Find("animobj")).animation.CrossFade("Walk", 0.100000001f);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void SetTarget(GameObject tar)
    {
        target = tar;
    }

    public virtual void dropall()
    {
        int index = 0;
        GameObject[] drops = loots;
        for (int count = ((Array)drops).Length; index < count; index++)
        {
            // Each loot entry is rolled on its own: Range(0, 100) gives 0 to 99. A lootchance of
            // 100 always drops, 0 never drops, and several items may drop at once.
            if (UnityEngine.Random.Range(0, 100) < lootchance)
            {
                ThrowItem(drops[index]);
            }
        }
    }

    public virtual void ThrowItem(GameObject item)
    {
        if (!Network.isClient && !Network.isServer)
        {
            UnityEngine.Object.Instantiate(item, ((Component)this).transform.position, ((Component)this).transform.rotation);
        }
        else
        {
            // Online, drops are network-instantiated in group 0, so every peer sees them.
            Network.Instantiate(item, ((Component)this).transform.position, ((Component)this).transform.rotation, 0);
        }
    }

    public virtual void OnGUI()
    {
        if (!dead)
        {
            if (isVis)
            {
                // The health bar shows only within 35 units of the local player, and only while no
                // inventory, equipment, craft or NPC window is open.
                if (!(Vector3.Distance(((Component)this).transform.position, ((Component)BANK.plcore).transform.position) > 35))
                {
                    if (!((Inventaire)((Component)BANK.plcore).GetComponent(typeof(Inventaire))).inInv)
                    {
                        if (!((Inventaire)((Component)BANK.plcore).GetComponent(typeof(Inventaire))).inEqu)
                        {
                            if (!((Inventaire)((Component)BANK.plcore).GetComponent(typeof(Inventaire))).inCraft)
                            {
                                if (!((Inventaire)((Component)BANK.plcore).GetComponent(typeof(Inventaire))).inNPC)
                                {
                                    Vector3 screenPos = BANK.camer.WorldToScreenPoint(((Component)this).transform.position + new Vector3(0, 2, 0));
                                    // WorldToScreenPoint measures y from the bottom, while GUI
                                    // measures it from the top, hence the flip.
                                    screenPos.y = Screen.height - screenPos.y;
                                    // A point behind the camera has a negative depth and no place
                                    // on screen.
                                    if (screenPos.z > 0)
                                    {
                                        UnityEngine.GUI.color = Color.red;
                                        UnityEngine.GUI.Box(new Rect(screenPos.x, screenPos.y, 150, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(hp, " / "), mhp), " Health"));
                                        UnityEngine.GUI.color = Color.white;
                                        UnityEngine.GUI.Label(new Rect(screenPos.x, screenPos.y + 20, 200, 30), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(nom, " ( LvL: "), lvl), " )"));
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
    /// The renderer may sit on a child, so visibility is written to the AICore on the root object.
    /// </summary>
    public virtual void OnBecameVisible()
    {
        ((AICore)((Component)((Component)this).transform.root).GetComponent(typeof(AICore))).isVis = true;
    }

    public virtual void OnBecameInvisible()
    {
        ((AICore)((Component)((Component)this).transform.root).GetComponent(typeof(AICore))).isVis = false;
    }

    [RPC]
    public virtual void defeated(int exx)
    {
        BANK.plcore.GetExp(exx);
    }

    [RPC]
    public virtual void gothit(int dmg, NetworkPlayer who)
    {
        BANK.plcore.TakeDamage(dmg, who, false);
    }

    [RPC]
    public virtual void shareid(string id)
    {
        ((UnityEngine.Object)((Component)this).gameObject).name = id;
    }

    /// <summary>
    /// This is the client side of the server's hp broadcast. It only sets dead and never clears it;
    /// clearing is left to AutoD's respawn on the server.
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

    [RPC]
    public virtual void anim(string curra, float time, float spe)
    {
        ((Component)this).gameObject.animation[curra].speed = spe;
        ((Component)this).gameObject.animation.CrossFade(curra, time);
    }

    [RPC]
    public virtual void animreverse(string curra, float time, float spe)
    {
        ((Component)((Component)this).transform.Find("animobj")).gameObject.animation[curra].speed = spe;
        ((Component)((Component)this).transform.Find("animobj")).gameObject.animation.CrossFade(curra, time);
    }

    [RPC]
    public virtual void anims()
    {
        ((Component)this).gameObject.animation.Stop();
    }

    [RPC]
    public virtual void posend(Vector3 pos, Quaternion rot)
    {
        ((Component)this).transform.position = pos;
        ((Component)this).transform.rotation = rot;
    }

    [RPC]
    public virtual void plantsnare()
    {
        BANK.plcore.Stun(2);
        BANK.plcore.TakeDamage(50, Network.player, false);
        if (BANK.isConnected())
        {
            Network.Instantiate(plantsnareobj, ((Component)BANK.plcore).transform.position, Quaternion.identity, 0);
        }
        else
        {
            UnityEngine.Object.Instantiate(plantsnareobj, ((Component)BANK.plcore).transform.position, Quaternion.identity);
        }
    }

    public virtual void Main()
    {
    }
}
