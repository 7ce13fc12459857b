/*
 * Any trigger entry teleports the player to a fixed tutorial position.
 */
using UnityEngine;
using System;
[Serializable]
public class tutoFall : MonoBehaviour
{
	public virtual void OnTriggerEnter ()
	{
		BANK.plcore.transform.position = new Vector3(7, -17, 12);
	}

	public void Main ()
	{
	}
}
