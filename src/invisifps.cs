using UnityEngine;

//Hides the present object dependent of FPS State

[System.Serializable]
public class invisifps : MonoBehaviour {

	
	// Update is called once per frame
	public virtual void Update () {
		// Hides the renderer in first-person view only for the local player, or offline.
		if(BANK.fps){if(!BANK.isConnected() || transform.root.networkView.isMine){
			renderer.enabled = false;return;}}
		renderer.enabled = true;
	}

       public virtual void Main(){}
	
}
