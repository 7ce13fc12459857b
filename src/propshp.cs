/*
 * Tracks hit points for placed props and gives every networked copy of a prop the same random
 * name. The server, or an offline game, sets the starting hp from the clone name and destroys the
 * object once hp reaches zero. The server also sends its random name to the other peers through
 * the shareid RPC.
 */
using UnityEngine;

[System.Serializable]
public class propshp : MonoBehaviour
{
	public int hp;
	public string type;
	public void Start()
	{
		if(Network.isServer == true || BANK.isConnected() == false)
		{
			// Objects with any other name keep hp at 0, so on the server or offline Update
			// destroys them on the first frame.
			if(gameObject.name == "WoodWall(Clone)")
			{
				hp = 100;
				type = "WoodWall";
			}
			else if(gameObject.name == "Chest(Clone)")
			{
				hp = 70;	
				type = "Chest";
			}
		}
		if (Network.isServer)
		{
			string rnda = string.Empty;
   			string rans = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
    		// Builds a 15-character id from 62 symbols; the int Range leaves out its maximum, 62.
    		for (int i = 0; i < 15; i++)
   			{
     	 		rnda += rans[Random.Range (0, rans.Length)];
   			}
   			gameObject.name = rnda;
			networkView.RPC("shareid", RPCMode.Others, new object[] {rnda});
			gameObject.name = rnda;
		}
	}
	public void Update()
	{
		if(BANK.isConnected() == false || Network.isServer == true){
		if(hp <= 0)
		{
			if(BANK.isConnected() == false)
				Destroy(gameObject);
			else
				Network.Destroy(gameObject);
		}}
	}
	[RPC] public void shareid(string id)
	{
		gameObject.name = id;	
	}
}
