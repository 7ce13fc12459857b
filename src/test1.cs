/*
 * Holds serialized string and level fields; its Update and Main are empty.
 */
using UnityEngine;
using System;
[Serializable]
public class test1 : MonoBehaviour
{
	public string tes;
	public string[] tempitem3;
	public string leitem3;
	public int lelevel3;

	public virtual void Update ()
	{
	}

	public void Main ()
	{
	}
}
