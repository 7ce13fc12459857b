/*
 * Keeps up to enemiesa enemies named enemyname within range of this point, on the server or
 * offline. Start can fill the whole gap at once, then Update checks every interval seconds and
 * adds at most one enemy per check. Enemies are counted by the Enemyy tag and AICore nom, so any
 * matching enemy inside range counts, wherever it came from.
 */
using UnityEngine;

[System.Serializable]
public class enemyspawner : MonoBehaviour {
	public int enemiesa;
	public GameObject enemy;
	public string enemyname;
	public float range;
	public float interval;
	public float tt;
	public int nb;
	public GameObject[] objs;
	public bool spawnonload;
	
	public virtual void  Start (){
		tt = Time.fixedTime + interval;
		// Only the server, or an offline game, spawns, as in Update.
		if (spawnonload && (!Network.isServer && !Network.isClient || Network.isServer))
		{
			nb = 0;
			objs = GameObject.FindGameObjectsWithTag("Enemyy");
			foreach (GameObject ua in objs){if (((AICore) ua.GetComponent(typeof(AICore))).nom == enemyname){if (Vector3.Distance(transform.position, ua.transform.position) <= range){nb++;}}}
			// Tops the population up to enemiesa, counting those already in range.
			for (int a = nb; a < enemiesa; a++)
			{
				// Start spreads x over 0.7 of the range and z over the full range, while y stays
				// at the spawner's height.
				Vector3 b = new Vector3(transform.position.x + Random.Range(-range * 0.7f, range * 0.7f), transform.position.y, transform.position.z + Random.Range(-range, range));
				if (!Network.isServer && !Network.isClient){Instantiate(enemy, b, Quaternion.identity);}
				else{Network.Instantiate(enemy, b, Quaternion.identity, 0);}
			}
			
		}
		
	}
	
	public virtual void  Update (){
		// True when offline, where neither flag is set, or on the server.
		if (!Network.isServer && ! Network.isClient || Network.isServer)
		{
			if (Time.fixedTime > tt)
			{
				nb = 0;
				objs = GameObject.FindGameObjectsWithTag("Enemyy");
				foreach (GameObject ua in objs){if (((AICore) ua.GetComponent(typeof(AICore))) != null){if (((AICore) ua.GetComponent(typeof(AICore))).nom == enemyname){if (Vector3.Distance(transform.position, ua.transform.position) <= range){nb++;}}}}
				if (nb < enemiesa)
				{
					Vector3 b = new Vector3(transform.position.x + Random.Range(-range, range), transform.position.y, transform.position.z + Random.Range(-range, range));
					if (!Network.isServer && ! Network.isClient){Instantiate(enemy, b, Quaternion.identity);}
					else{Network.Instantiate(enemy, b, Quaternion.identity, 0);}
				}
				
				// The next check is scheduled whether or not an enemy was spawned.
				tt = Time.fixedTime + interval;
			}
			
		}
		
	}
	
	public virtual void  OnDrawGizmos (){
		// Draws the counting radius in the editor; Update spawns inside a square of side 2 ×
		// range, so its corners lie outside this sphere.
		Gizmos.DrawWireSphere(transform.position, range);
	}
}
