/*
 * Every 4 seconds, scans every transform in the scene against the player's position. It turns off
 * renderers below any transform more than 200 units away (except "Terrain") and turns them back on
 * below transforms within range.
 */
using UnityEngine;

public class unloadFar : MonoBehaviour {
	
 	public Transform[] allAI;
 	
 	public float tt;

	public void Start () {
	
	}

	public void Update () {
	
	if (Time.fixedTime > tt + 4){
	
	// With no player, the scan is skipped and tt is not reset, so it retries each frame.
	if (BANK.plcore != null){
	
	allAI = FindObjectsOfType(typeof(Transform)) as Transform[];
	
	foreach (Transform t in allAI) {
	if (Vector3.Distance (t.position, BANK.plcore.transform.position) > 200 && t.gameObject.name !="Terrain"){
	
		// Only descendants of t are changed, down to five levels. A branch stops at the first
		// child without a renderer, so renderers below it keep their state.
		foreach(Transform t2 in t.transform){
		
		if (t2.renderer != null){
		t2.renderer.enabled = false;
		
		foreach (Transform t3 in t2){
		
		if (t3.renderer != null){
		t3.renderer.enabled = false;
		
		foreach (Transform t4 in t3){
		
		if (t4.renderer != null){
		
		t4.renderer.enabled = false;

		
		foreach (Transform t5 in t4){
		
		if (t5.renderer != null){
		
		t5.renderer.enabled = false;
		
		foreach (Transform t6 in t5){
		
		if (t6.renderer != null) t6.renderer.enabled = false;
		
		
		}
		
		}
		
		}
		
		}
		
		}
		
		}
		
		
		}
		
		}
	
		}
	} else {
		foreach (Transform t2 in t.transform){
		
		if (t2.renderer != null){
		t2.renderer.enabled = true;
		
		foreach (Transform t3 in t2){
		
		if (t3.renderer != null){
		t3.renderer.enabled = true;
		
		foreach (Transform t4 in t3){
		
		if (t4.renderer != null){
		
		t4.renderer.enabled = true;

		
		foreach (Transform t5 in t4){
		
		if (t5.renderer != null){
		
		t5.renderer.enabled = true;
		
		foreach (Transform t6 in t5){
		
		if (t6.renderer != null) t6.renderer.enabled = true;
		
		
		}
		
		}
		
		}
		
		}
		
		}
		
		}
		
		
		}
		
		}
		
		
}
}

}
tt= Time.fixedTime;
}
}
	
	}

}
