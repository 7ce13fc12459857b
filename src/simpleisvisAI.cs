/*
 * Copies this renderer's on-screen visibility into the isVis flag of the AICore on the same
 * object.
 */
using UnityEngine;

public class simpleisvisAI : MonoBehaviour {

	public void OnBecameVisible () {
	
	((AICore)GetComponent(typeof(AICore))).isVis = true;

	}
	
	public void OnBecameInvisible () {
	
	((AICore)GetComponent(typeof(AICore))).isVis = false;

	}

}
