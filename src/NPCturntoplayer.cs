/*
 * Each frame, turns this object to face the player once the player exists and stands within
 * sightrad units.
 */
using UnityEngine;

public class NPCturntoplayer : MonoBehaviour {
	public float sightrad;
	
	
			public void Start () {
	
			}
			
			public void Update () {
				if(BANK.plcore != null){
					if(Vector3.Distance(transform.position, BANK.plcore.transform.position) <= sightrad){
						transform.LookAt(BANK.plcore.transform.position); 
					}
				}
			}
}
