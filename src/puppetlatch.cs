/*
 * On a right click, for the local player or offline, this toggles the inventory, movement and
 * camera object while a puppet clone exists in the scene.
 */
using UnityEngine;
using System;
[Serializable]
public class puppetlatch : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		// Offline there is no ownership check; online only the owner's copy reacts.
		if (!BANK.isConnected() || this.networkView.isMine) {
			if (Input.GetMouseButtonDown(1) && GameObject.Find("Puppet(Clone)")) {
				((Inventaire)this.GetComponent (typeof(Inventaire))).enabled = !((Inventaire)this.GetComponent (typeof(Inventaire))).enabled;
				((Move)this.transform.Find("Graph2").Find("Graph").GetComponent (typeof(Move))).enabled = !((Move)this.transform.Find("Graph2").Find("Graph").GetComponent (typeof(Move))).enabled;
				this.transform.Find("Camera").Find("cam").gameObject.active = !this.transform.Find("Camera").Find("cam").gameObject.active;
			}	
		}
	}

	public void Main ()
	{
	}
}
