/*
 * Destroys its object time seconds after Start; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class SimpleDes : MonoBehaviour {
	public float time;
	
	public virtual void  Start (){
		Destroy(gameObject, time);
	}
	
	public virtual void  Update (){
		
	}
}
