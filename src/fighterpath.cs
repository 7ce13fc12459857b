using UnityEngine;

//Enables or disables the fighter depending on what class you pick in the menu.

[System.Serializable]
public class fighterpath : MonoBehaviour {
	public string path;
	public Vector3 fri;
	// Use this for initialization
	public virtual void Start () {

		// Remembers the shown position so it can be restored when this class is picked again.
		fri = transform.localPosition;
	
		
	}
	
	// Update is called once per frame
	public virtual void Update () {

	// Only the owner's copy, or an offline one, follows the local "path" preference.
	if(!BANK.isConnected() || transform.root.networkView.isMine){
	if(PlayerPrefs.HasKey("path") && PlayerPrefs.GetString("path") == path){
		transform.localPosition = fri;}else{transform.localPosition = new Vector3(0,-900,0);}
			}
		
	}


       public virtual void Main(){}
	
}
