/*
 * Copies whether this object's renderer is seen by any camera into the isVis flag of the root's
 * AICore.
 */
using UnityEngine;

[System.Serializable]
public class aivisible : MonoBehaviour {
	public virtual void  OnBecameVisible (){
		((AICore) transform.root.GetComponent(typeof(AICore))).isVis = true;
	}
	
	public virtual void  OnBecameInvisible (){
		((AICore) transform.root.GetComponent(typeof(AICore))).isVis = false;
	}
}
