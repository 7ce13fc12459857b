/*
 * Registers its AudioSource as BANK.univSound and plays it for positions within 15 units of the
 * player, louder when closer.
 */
using UnityEngine;
using System;
[Serializable]
public class playS : MonoBehaviour
{
	public virtual void Start ()
	{
		BANK.univSound = this.audio;
	}

	public virtual void Update ()
	{
	}

	public virtual void jouer (Vector3 posi)
	{
		float volm;
		if (Vector3.Distance(posi, BANK.plcore.transform.position) < 15) {
			// At distance 6, volume is 0.6.
			volm = (15 - Vector3.Distance(posi, BANK.plcore.transform.position)) / 15;
			this.audio.volume = volm;
			this.audio.Play();
		}
	}

	public void Main ()
	{
	}
}
