/*
 * Runs a third-person orbit camera that the X key toggles into a first-person view, with the mode
 * shared through BANK.fps. In networked play only the locally owned player's copy survives. In
 * third person, Update keeps a fixed local height and slides sideways with the mouse. It then
 * steps along its own forward axis until its distance to oooo is back within 0.1 of the starting
 * radius, and aims at oooo. In first person it turns gr with the mouse, eases toward fpsp and aims
 * at fpst. Mouse input is ignored while any Inventaire panel or the level-up screen is open.
 */
using UnityEngine;

[System.Serializable]
public class CameraTurn : MonoBehaviour {
	public float speed = 2;
	public float dist;
	public float hau;
	public float tt = 0;
	public Transform oooo;
	public Inventaire inve;
	public GameObject gr;
	public Transform fpsp;
	public Transform fpst;
	
	public void Start () {
		// A networked copy this machine does not own is destroyed, so each machine runs a single
		// camera.
		if ((Network.isServer || Network.isClient) && transform.root.networkView.isMine == false)
		{
			Destroy(this.gameObject);
		}
		
		if (transform.root.networkView.isMine || (Network.isServer == false && Network.isClient == false))
		{
			// Only the owner, or an offline game, publishes its child "cam" camera through
			// BANK.camer.
			BANK.camer = transform.Find("cam").camera;
		}
		
		inve = (Inventaire)transform.root.GetComponent(typeof(Inventaire));
		
		// The orbit radius and local height are taken once from where the camera starts, and the
		// distance check in Update restores them.
		dist = Vector3.Distance(transform.position, transform.root.position);
		hau = transform.localPosition.y;
		// Every start begins in third person, whatever the shared flag held before.
		BANK.fps = false;
	}
	
	public void Update () {
		
		if(Input.GetKeyDown(KeyCode.X)){
			// Leaving first person undoes the entry branch: targs goes back down 1.143 and
			// LeftC/RightC move 4 forward. The two branches must stay mirror images, or every
			// toggle shifts the rig a little further. The camera goes back behind the player, at
			// its orbit radius, facing the way the first-person view faced, and level as the entry
			// found it before targs moves.
			if(BANK.fps){
				transform.position = oooo.position - gr.transform.forward * dist;
				transform.LookAt(oooo);
				var targsPos = transform.root.Find("Camera").Find("targs").position;
				targsPos.y -= 1.143f;
				transform.root.Find("Camera").Find("targs").position = targsPos;
				
				var leftPos = transform.root.Find("Camera").Find("targs").Find("LeftC").localPosition;
				leftPos.z += 4;
				transform.root.Find("Camera").Find("targs").Find("LeftC").localPosition = leftPos;
				
				var rightPos = transform.root.Find("Camera").Find("targs").Find("RightC").localPosition;
				rightPos.z += 4;
				transform.root.Find("Camera").Find("targs").Find("RightC").localPosition = rightPos;
			}else{
				// Entering first person lifts targs by 1.143 and moves LeftC and RightC 4 back
				// along their local z.
				var targsPos = transform.root.Find("Camera").Find("targs").position;
				targsPos.y += 1.143f;
				transform.root.Find("Camera").Find("targs").position = targsPos;
				
				var leftPos = transform.root.Find("Camera").Find("targs").Find("LeftC").localPosition;
				leftPos.z -= 4;
				transform.root.Find("Camera").Find("targs").Find("LeftC").localPosition = leftPos;
				
				var rightPos = transform.root.Find("Camera").Find("targs").Find("RightC").localPosition;
				rightPos.z -= 4;
				transform.root.Find("Camera").Find("targs").Find("RightC").localPosition = rightPos;
			}
			// The flag flips only after the moves, so the branch taken matched the old mode.
			BANK.fps = !BANK.fps;
		}
		
		if(BANK.fps == false){
			if(!inve.inInv && !inve.inEqu && !inve.inCraft && !inve.inNPC && !inve.inMas && !BANK.plcore.inlvlup){
			var pos = transform.localPosition;
			pos.y = hau;
			transform.localPosition = pos;
			// Mouse X is clamped to ±0.5 and negated. At speed 2 and 60 fps that is at most 0.5 ×
			// 0.0167 × 2 ≈ 0.017 units per frame.
			transform.Translate(-Mathf.Clamp(Input.GetAxis("Mouse X"), -0.5F, 0.5F) * Time.deltaTime * speed, 0, 0, Space.Self);
			// A dead band of 0.1 avoids jitter. Since the camera faced oooo last frame, a negative
			// z step backs away when it is too close and a positive step closes in when it is too
			// far, at 10 units per second.
			if(Mathf.Abs(Vector3.Distance(transform.position, oooo.position) - dist) > 0.1f){
				if(Vector3.Distance(transform.position, oooo.position) <= dist){
					transform.Translate(0, 0, -10 * Time.deltaTime, Space.Self);
				}else{
					transform.Translate(0, 0, 10 * Time.deltaTime, Space.Self);
				}
			}
			transform.LookAt(oooo);
			}
		}else{
			if(!inve.inInv && !inve.inEqu && !inve.inCraft && !inve.inNPC && !inve.inMas && !BANK.plcore.inlvlup){
			// First-person input also requires the Inventaire component to be enabled.
			if(((Inventaire)transform.root.GetComponent(typeof(Inventaire))).enabled){
			gr.transform.Rotate(0, Input.GetAxis("Mouse X")*250 * Time.deltaTime, 0);
			// A lerp factor of 2·deltaTime closes about 3.3% of the gap per frame at 60 fps, so
			// the camera settles smoothly.
			transform.position = Vector3.Lerp(transform.position, fpsp.position, 2*Time.deltaTime);
			}
			}
			// Aiming at fpst runs even while panels are open, so the view stays pointed while
			// input is frozen.
			transform.LookAt(fpst.position);
		}
	}
}
