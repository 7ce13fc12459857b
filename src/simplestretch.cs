/*
 * Scales the object's x by the player's health fraction, relative to its starting width; online,
 * copies belonging to remote players are destroyed.
 */
using UnityEngine;
using System;
[Serializable]
public class simplestretch : MonoBehaviour
{
	public float curr;
	public float max;
	public float pc;
	public float presc;

	public virtual void Start ()
	{
		if (BANK.isConnected() && this.transform.root.networkView.isMine == false)	Destroy(this.gameObject);
		this.presc = this.transform.localScale.x;
	}

	public virtual void Update ()
	{
		this.curr = BANK.plcore.health;
		this.max = BANK.plcore.maxHealth;
		pc = curr / max * 100;
		Vector3 scale = this.transform.localScale;
		// At 30 of 120 health, a width of 2 becomes 0.5.
		scale.x = this.presc * (pc / 100);
		this.transform.localScale = scale;
	}

	public void Main ()
	{
	}
}
