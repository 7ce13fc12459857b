/*
 * When connected, hides this renderer unless the root's networkView is owned locally.
 */
using UnityEngine;

public class viseur : MonoBehaviour {

	

	public void Start () {
	
	if (BANK.isConnected()) {
	
	if (!transform.root.networkView.isMine) renderer.enabled = false;
	

	
	
	}

	}
	


}
