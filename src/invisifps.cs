using UnityEngine;

//Hides the present object dependent of FPS State

[System.Serializable]
public class invisifps : MonoBehaviour {

	
	// Update is called once per frame
	public virtual void Update () {
		if(BANK.fps){if(!BANK.isConnected() || ((Component)((Component)this).transform.root).networkView.isMine){
			((Component)this).renderer.enabled = false;return;}}
		((Component)this).renderer.enabled = true;
	}

       public virtual void Main(){}
	
}
