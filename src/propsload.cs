/*
 * Saves "WoodWall" and "Chest" props to PlayerPrefs and spawns them again later. Save numbers each
 * propshp of a type from 1 and stores its position and Euler angles under keys such as
 * "Chest3posx". Load reads slots 1 to 500 and spawns them from prefabs that Start copies into the
 * static fields. It spawns locally when offline and through Network.Instantiate when connected.
 * Start must run before any load, or the prefabs are null.
 */
using UnityEngine;

public class propsload : MonoBehaviour {	
	public static GameObject WoodWall;	
	public GameObject woodwall1;		
	public static GameObject Chest;	
	public GameObject chest1;	
	
	public void Start () {		
		
	WoodWall = woodwall1;
	Chest = chest1;
		
	}
	
	public void Update () {
		
	}
	
	public static void  SaveAll () {
	
	Save ("WoodWall");	
	Save ("Chest");	
	
	}
	
	public static void  Save ( string obj){
	
		propshp[] props = FindObjectsOfType(typeof(propshp)) as propshp[];
		
		int h=0;
		
	foreach (propshp p in props){

	if (p.type == obj){

	// Slot numbers count only matching props, so they run 1..h with no gaps.
	h++;

	PlayerPrefs.SetFloat(obj + h+"posx", p.transform.position.x);
	PlayerPrefs.SetFloat(obj + h+"posy", p.transform.position.y);
	PlayerPrefs.SetFloat(obj + h+"posz", p.transform.position.z);

	PlayerPrefs.SetFloat(obj + h+"rotx", p.transform.rotation.eulerAngles.x);
	PlayerPrefs.SetFloat(obj + h+"roty", p.transform.rotation.eulerAngles.y);
	PlayerPrefs.SetFloat(obj + h+"rotz", p.transform.rotation.eulerAngles.z);

		}
		
	}


// Removes stale slots above the current count. If 5 chests were saved before and 3 exist now,
// slots Chest4 and Chest5 are deleted so loading won't bring them back.
for (int j =1; j <= 500; j++){
if (j > h && PlayerPrefs.HasKey(obj + j+ "posx")){

	PlayerPrefs.DeleteKey(obj + j + "posx");
	PlayerPrefs.DeleteKey(obj + j + "posy");
	PlayerPrefs.DeleteKey(obj + j + "posz");

	PlayerPrefs.DeleteKey(obj + j + "rotx");
	PlayerPrefs.DeleteKey(obj + j + "roty");
	PlayerPrefs.DeleteKey(obj + j + "rotz");
	

	
}


}		

	
	
	}

	public static void  LoadAll () {

	Load ("WoodWall");
	
	Load ("Chest");	
	
	}
	
	public static void  Load (string obj){

	if (BANK.isConnected()){
		LoadMP(obj);
	} else {
		LoadSP(obj);	
	}
	
	}
	
	public static void LoadSP (string obj){
	
	for (int j =1; j <= 500; j++){
	// Each slot is checked by its "posx" key alone, and empty slots are skipped, so gaps don't end
	// the scan.
	if (PlayerPrefs.HasKey(obj + j+ "posx")){
	
	var pos = new Vector3();
	var rot = new Quaternion();
	
	pos = new Vector3( PlayerPrefs.GetFloat(obj + j+"posx"), PlayerPrefs.GetFloat(obj + j+"posy"), PlayerPrefs.GetFloat(obj + j+"posz"));
	rot = Quaternion.Euler( PlayerPrefs.GetFloat(obj + j+"rotx"), PlayerPrefs.GetFloat(obj + j+"roty"), PlayerPrefs.GetFloat(obj + j+"rotz"));
	
	if (obj == "WoodWall") Instantiate (WoodWall, pos, rot);
	if (obj == "Chest") Instantiate (Chest, pos, rot);
	
	}
	
	}
	
	}
	
	public static void LoadMP (string obj ){
		
		// When connected but not the server, this method spawns nothing.
		if (Network.isServer){
	
	for (int j =1; j <= 500; j++){
	if (PlayerPrefs.HasKey(obj + j+ "posx")){
	
	var pos = new Vector3();
	var rot = new Quaternion();
	
	pos = new Vector3( PlayerPrefs.GetFloat(obj + j+"posx"), PlayerPrefs.GetFloat(obj + j+"posy"), PlayerPrefs.GetFloat(obj + j+"posz"));
	rot = Quaternion.Euler( PlayerPrefs.GetFloat(obj + j+"rotx"), PlayerPrefs.GetFloat(obj + j+"roty"), PlayerPrefs.GetFloat(obj + j+"rotz"));
	
	if (obj == "WoodWall") Network.Instantiate (WoodWall, pos, rot, 0);
	if (obj == "Chest") Network.Instantiate (Chest, pos, rot, 0);
	
	}
	
	}
			
				}

}
}
