/*
 * At start, moves an object whose height rounds to -16 down to a fixed height.
 */
using UnityEngine;
using System;
[Serializable]
public class quickfix : MonoBehaviour
{
	public virtual void Start ()
	{
		if (Mathf.Round(this.transform.position.y) == -16) {
			Vector3 pos = this.transform.position;
			pos.y = -20.42279f;
			this.transform.position = pos;
		}
	}

	public void Main ()
	{
	}
}
