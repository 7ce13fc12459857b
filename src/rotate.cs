/*
 * Component with empty Start and Update; it does nothing at runtime.
 */
using UnityEngine;
using System;
[Serializable]
public class rotate : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public void Main ()
	{
	}
}
