/*
 * Mouse Y moves this object vertically while BANK.fps is set and no checked panel flag is on;
 * otherwise it returns to its starting local height. Local Y always stays within min below and max
 * above that start.
 */
using UnityEngine;

public class updown : MonoBehaviour {
	
 	public Vector3 startpos;
 	
 	public float min;
 	public float max;
 	
 	public float sensi;
 	
 	public bool enabled2 = false;

	public void Start () {
	
 	startpos = transform.localPosition;
	// Left at false, enabled2 switches this component off after Start.
	enabled = enabled2;
	}

	public void Update () {
	if (BANK.fps && !BANK.plcore.inlvlup && !BANK.inv.inInv  && !BANK.inv.inEqu  && !BANK.inv.inNPC && !BANK.inv.inCraft && !BANK.inv.inMas ) transform.Translate(0, Input.GetAxis("Mouse Y") * Time.deltaTime * sensi, 0, Space.World); else {
	var pos = transform.localPosition; pos.y = startpos.y; transform.localPosition = pos;
	}
	
	var clamp1 = Mathf.Clamp (transform.localPosition.y, startpos.y - min, startpos.y + max);
	var pos2 = transform.localPosition; pos2.y = clamp1; transform.localPosition = pos2;
	}
}
