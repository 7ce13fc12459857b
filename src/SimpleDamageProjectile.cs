/*
 * Drives a projectile that flies forward and, on its first trigger contact with a player or an
 * enemy, applies damage and removes itself. Movement runs in Update only on the copy that stays
 * enabled. OnTriggerEnter sends player damage as an RPC to the peer owning the player's root.
 * Enemy damage is written to AICore directly on the server or offline, and goes through the hitAI
 * and killme RPCs from a client. Kills of named enemies advance quests through BANK.questobj, and
 * BANK also supplies the local player, the sound center and the connection state.
 */
using UnityEngine;

[System.Serializable]
public class SimpleDamageProjectile : MonoBehaviour {
	/// <summary>
	/// Amount passed to the player damage RPCs, or subtracted from an enemy's AICore hp.
	/// </summary>
	public int damage;
	public bool ignoreArmor;
	public bool breakUponColl;
	public float speed;
	public float acceleration;
	public GameObject dropOnHit;
	public int soundOnStart;
	public int soundOnHit;
	public float volume;
	public float volume2;
	public float lifetime;
	public bool useGravity;
	/// <summary>
	/// Set once damage has been sent, so a later contact before the object is gone does not deal
	/// damage again; as it is not serialized, each spawned copy starts false.
	/// </summary>
	[System.NonSerialized]
	public bool hasHit;
	public AudioClip nosound;
	public AudioClip fblaunch;
	public AudioClip fbexp;
	
	public virtual void  Start (){
		// Lifetime bounds, in seconds, how long a projectile that hits nothing lasts.
		Destroy(gameObject, lifetime);


		if (BANK.isConnected())
		{
			// Only the peer that owns this networked projectile keeps the script enabled, so other
			// copies also skip Update.
			if (!networkView.isMine) {enabled = false;}
		}

		
		if (!object.Equals(soundOnStart, string.Empty))
		{
			BANK.soundcenter.AutoP(soundOnStart, volume, transform.position);
		}
	}
	
	public virtual void  Update (){
		// Moves along its own forward axis; speed grows by acceleration once per frame, so with
		// acceleration 1 at 60 frames a second, speed rises by 60 each second.
		transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
		speed += acceleration;
		if (useGravity)
		{
			// Translate defaults to self space, so this is a constant drift of 9.8 units per
			// second along the projectile's own down axis, not a growing fall speed.
			transform.Translate(0, -9.8f * Time.deltaTime, 0);
		}
	}
	
	public virtual void  OnTriggerEnter (Collider coll){
		// Trigger messages reach disabled scripts too, so a copy owned by another peer does nothing.
		if (enabled && coll.transform.root.gameObject != BANK.plcore.gameObject && coll.transform.root.gameObject.tag != "Zone")
		{
			print("touched" + coll.transform.root.gameObject.name + " and bank " + BANK.plcore.gameObject.name);
			if (coll.transform.root.gameObject.tag == "Player" && hasHit==false)
			{
				if (ignoreArmor)
				{
					// Sent only to the owner of the player's root, whose copy runs the RPC against
					// that peer's own BANK.plcore; Network.player names the shooter.
					networkView.RPC("hit1", coll.transform.root.networkView.owner, damage, Network.player);
					hasHit = true;
				}
				
				else
				{
					networkView.RPC("hit", coll.transform.root.networkView.owner, damage, Network.player);
					hasHit = true;
				}
				
				// The projectile is removed after any player hit, whether or not breakUponColl is
				// set.
				if (BANK.isConnected())
				{
					Network.Destroy(gameObject);
				}
				
				else
				{
					Destroy(gameObject, 0);
				}
				
			}
			
			else if (coll.transform.root.gameObject.tag == "Enemyy" && hasHit==false)
			{

				if (BANK.isConnected())
				{

					// The server owns enemy state, so it writes hp and retargets the enemy at the
					// local player directly.
					if (Network.isServer)
					{
						((AICore) coll.transform.root.gameObject.GetComponent(typeof(AICore))).hp = ((AICore) coll.transform.root.gameObject.GetComponent(typeof(AICore))).hp - damage;
						((AICore) coll.transform.root.gameObject.GetComponent(typeof(AICore))).target = BANK.plcore.gameObject;
						hasHit = true;
					}
					
					else
					{
						// Sent to all, as HurtAI does, so this peer's copy loses the hp too and a kill
						// is credited to its quest below.
						networkView.RPC("hitAI", RPCMode.All, coll.transform.root.gameObject.name, damage);
						networkView.RPC("killme", RPCMode.Server, BANK.plcore.transform.position, coll.transform.root.position);
						hasHit = true;
					}
					
				}
				
				else
				{
					((AICore) coll.transform.root.gameObject.GetComponent(typeof(AICore))).hp = ((AICore) coll.transform.root.gameObject.GetComponent(typeof(AICore))).hp - damage;
					((AICore) coll.transform.root.gameObject.GetComponent(typeof(AICore))).target = BANK.plcore.gameObject;
					hasHit = true;
				}

				// Kill credit goes to whichever peer sees hp at zero or below right after its own
				// hit; the enemy's nom picks the quest step.
				if (coll.transform.root.gameObject.tag == "Enemyy" && ((AICore) coll.transform.root.GetComponent(typeof(AICore))).hp <= 0)
				{
					if (((AICore) coll.transform.root.GetComponent(typeof(AICore))).nom == "Deer" || ((AICore) coll.transform.root.GetComponent(typeof(AICore))).nom == "Massive Deer"){BANK.questobj.ProcQ2();}
					if (((AICore) coll.transform.root.GetComponent(typeof(AICore))).nom == "Thief"){BANK.questobj.ProcQ3();}
					if (((AICore) coll.transform.root.GetComponent(typeof(AICore))).nom == "Forest Spider"){BANK.questobj.ProcQ4B();}
					if (((AICore) coll.transform.root.GetComponent(typeof(AICore))).nom == "Forest's Spirit"){BANK.questobj.ProcQ4C();}
					if (((AICore) coll.transform.root.GetComponent(typeof(AICore))).nom == "Amber Zombie"){BANK.questobj.ProcQ5();}
				}
				
				if (BANK.isConnected())
				{

					
					Network.Destroy(gameObject);
				}
				
				else
				{
					Destroy(gameObject, 0);
				}
				
			}
			
			// This call still runs after the destroy calls above, so a hit also leaves the drop
			// and plays the hit sound.
			if (dropOnHit != null)
			{
				if (BANK.isConnected())
				{
					Network.Instantiate(dropOnHit, transform.position, transform.rotation, 0);
				}
				
				else
				{
					Instantiate(dropOnHit, transform.position, transform.rotation);
				}
				
			}
			
			if (!object.Equals(soundOnHit, string.Empty))
			{
				BANK.soundcenter.AutoP(soundOnHit, volume2, transform.position);
			}
			
			// Lets contacts with other objects, such as scenery, end the projectile too.
			if (breakUponColl)
			{
				if (BANK.isConnected())
				{
					Network.Destroy(gameObject);
				}
				
				else
				{
					Destroy(gameObject, 0);
				}
				
			}
			
		}
		
	}
	
	[RPC]
	public virtual void hit ( int dmg ,   NetworkPlayer who  ){
		// Runs on the peer that owns the hit player and damages that peer's local player; hit1 is
		// the variant sent when ignoreArmor is set.
		BANK.plcore.TakeDamage(dmg, who, true);
	}
	
	[RPC]
	public virtual void hit1 ( int dmg ,   NetworkPlayer who  ){
		BANK.plcore.TakeDamageIgnore(dmg, who, true);
	}
	
	/// <summary>
	/// Looks the enemy up by its object name on each peer, so the first object with that name is
	/// the one damaged.
	/// </summary>
	[RPC]
	public virtual void hitAI ( string which ,   int dmg  ){
		((AICore) GameObject.Find(which).GetComponent(typeof(AICore))).hp = ((AICore) GameObject.Find(which).GetComponent(typeof(AICore))).hp - dmg;
	}
	
	[RPC]
	public virtual void killme ( Vector3 pl ,   Vector3 en  ){
		// Runs on the server: the shooter and the enemy are found again by searching 0.7 units
		// around each position the client sent, and when several colliders match, the last one in
		// the array wins.
		Collider[] c1 =Physics.OverlapSphere(pl, 0.7f);
		Collider[] c2 =Physics.OverlapSphere(en, 0.7f);
		GameObject g1 = null;
		GameObject g2 = null;
		foreach (Collider ua in c1){if (ua.transform.root.gameObject.tag == "Player"){g1 = ua.transform.root.gameObject;}}
		foreach (Collider ub in c2){if (ub.transform.root.gameObject.tag == "Enemyy"){g2 = ub.transform.root.gameObject;}}
		// An enemy that moved away from the position sent is not found and keeps its target.
		if (g2 != null) ((AICore) g2.GetComponent(typeof(AICore))).SetTarget(g1);
	}
}
