/*
 * Spawns the player once at the position saved under "posx", "posy" and "posz" (the origin if
 * missing), then disables itself. It spawns locally when offline and through Network.Instantiate
 * otherwise.
 */
using UnityEngine;

public class spawnpl : MonoBehaviour {
	public GameObject player;
	
	public Vector3 poss;

	public void Start () {
	
	poss = new Vector3(PlayerPrefs.GetFloat("posx"), PlayerPrefs.GetFloat("posy"), PlayerPrefs.GetFloat("posz"));
	
	}

	public void Update () {
	
	if (!Network.isServer && !Network.isClient){
	
	Instantiate (player, poss,Quaternion.identity);
	enabled = false;
	
	} else {
	
	Network.Instantiate (player, poss, Quaternion.identity, 0);
	enabled = false;
	}
	
	}
	


}
