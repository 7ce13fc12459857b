/*
 * Draws a wire box of the configured size at the object's position in the Scene view.
 */
using System;
using UnityEngine;

[Serializable]
public class EditorGuizmos : MonoBehaviour
{
	public Vector3 size;

	public bool isSquare;

	public Color couleur;

	public void OnDrawGizmos()
	{
		Gizmos.DrawWireCube(transform.position, size);
	}
}
