/*
 * Copies this renderer's on-screen visibility into the isVis flag of the NPCcore on the root
 * object.
 */
using UnityEngine;

[System.Serializable]
public class npcvisible : MonoBehaviour
{
    public void OnBecameVisible()
    {
		((NPCcore)transform.root.GetComponent(typeof(NPCcore))).isVis = true;
    }
    public void OnBecameInvisible()
    {
		((NPCcore)transform.root.GetComponent(typeof(NPCcore))).isVis = false;
    }
}
