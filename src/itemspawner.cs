using UnityEngine;


//Item spawner script. Drops an item by chance (If user is server in multiplayer), but only when no dropped item
//is lying within range.
[System.Serializable]
public class itemspawner : MonoBehaviour {
	public int spawnchance = 100;
	[System.NonSerialized]
	public float tt;
	[System.NonSerialized]
	public int ch;
	public GameObject it;
	public float spawninterval;
	public float range;
	// Use this for initialization
	public virtual void Start () {
		// Clients never spawn. Only the server or an offline game runs the timer.
		if(Network.isClient){enabled = false;}
		
		tt = Time.fixedTime;
		// Integer Random.Range excludes the maximum, so the roll is 0 to 99. A spawnchance of 100
		// always spawns; 0 spawns only on a roll of 0.
		ch = (int)Mathf.Round((Random.Range(0, 100)));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// At each interval the timer and the roll reset whether or not an item dropped.
		if(Time.fixedTime > (tt + spawninterval)){
			 if(Detect()){if(ch <= spawnchance){
				dropall();
				tt = Time.fixedTime;
				ch = (int)Mathf.Round((Random.Range(0, 100)));
			}else{tt = Time.fixedTime;
			ch = (int)Mathf.Round((Random.Range(0, 100)));}}else{
			tt = Time.fixedTime;
			ch = (int)Mathf.Round((Random.Range(0, 100)));
			}
			}
	}
	/// <summary>
	/// True only when no object tagged Item lies within range. With no items in the scene it
	/// returns true.
	/// </summary>
	public virtual bool Detect(){
		GameObject[] all = GameObject.FindGameObjectsWithTag("Item");
		foreach(GameObject found in all){
		if(Vector3.Distance(transform.position, found.transform.position) <= range){
		return false;}
		
		}return true;
		
		}
	public virtual void dropall(){
		ThrowItem();
		}
	public virtual void ThrowItem(){
		// Offline the item spawns locally. Online only the server spawns it, in network group 0,
		// so clients receive it.
		if(!Network.isClient && !Network.isServer){
		Instantiate(it, transform.position, transform.rotation);
		}else{
			if(Network.isServer){
	 			Network.Instantiate(it, transform.position, transform.rotation, 0);}}
		}
	public virtual void  OnDrawGizmos (){
		Gizmos.DrawWireSphere (transform.position, range);
	}


public virtual void Main(){}
}
