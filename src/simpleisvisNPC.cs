/*
 * Copies this renderer's on-screen visibility into the isVis flag of the NPCcore on the same
 * object.
 */
using UnityEngine;

public class simpleisvisNPC : MonoBehaviour {

	public void OnBecameVisible () {
	
	((NPCcore)GetComponent(typeof(NPCcore))).isVis = true;

	}
	
	public void OnBecameInvisible () {
	
	((NPCcore)GetComponent(typeof(NPCcore))).isVis = false;

	}

}
