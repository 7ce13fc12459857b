/*
 * Walks a NavMeshAgent back and forth between its spawn point and dest2, and draws the NPC's name
 * above it when the player is near and no menu is open.
 */
using UnityEngine;

public class NPCcore : MonoBehaviour {


	public string nome;
	public int id;
	public string desc;
	public string desc2;
	public string desc3;
	public string desc4;
	public string desc5;
	public string desc6;
	
	public bool isVis;
	
	public Vector3 dest1;
	public Vector3 dest2;
	/// <summary>
	/// Starting at 2 makes the first leg head to dest2.
	/// </summary>
	public int currd = 2;
	
	
			public void Start () {
				dest1 = transform.position;
			}
			
			
			
			public void OnGUI () {
				if(isVis){
					// 35 units is the name label's visibility radius.
					if(Vector3.Distance(transform.position, BANK.plcore.transform.position) <= 35){
						if(!BANK.plcore.GetComponent<Inventaire>().inInv && !BANK.plcore.GetComponent<Inventaire>().inEqu && !BANK.plcore.GetComponent<Inventaire>().inCraft && !BANK.plcore.GetComponent<Inventaire>().inNPC){
							Vector3 pos;
							pos = BANK.camer.WorldToScreenPoint(transform.position + new Vector3(0, 2, 0));
							// Screen coordinates count y from the bottom and GUI rects from the
							// top, so y is flipped.
							pos.y = Screen.height - pos.y;
							// A point behind the camera has a negative depth and no place on screen.
							if(pos.z > 0){
								// Box width follows the name: a 5-letter name gives 5 * 7 + 10 =
								// 45 pixels.
								GUI.Box(new Rect(pos.x - 5, pos.y + 5, nome.Length * 7 + 10, 25), string.Empty);
								GUI.color = Color.white;
								GUI.Label(new Rect(pos.x, pos.y + 5, 1000, 20), nome);
							}
							
							
						}
					}
				}
			
			}
			
			public void Update () {
			if(GetComponent<NavMeshAgent>() != null){
				// Only offline or on the server does the patrol steer; a leg ends within 4 units
				// of its goal.
				if(!BANK.isConnected() || Network.isServer){
					if(currd == 1){
						GetComponent<NavMeshAgent>().SetDestination(dest1);
						if(Vector3.Distance(transform.position, dest1) <= 4){currd = 2;}
					}
					if(currd == 2){
						GetComponent<NavMeshAgent>().SetDestination(dest2);
						if(Vector3.Distance(transform.position, dest2) <= 4){currd = 1;}
					}
				}
				if(GetComponent<NavMeshAgent>() != null){
					// The walk animation plays on every peer that has an agent, whether or not
					// that peer steers it.
					animation.CrossFade("Walk", 0.1f);
				}
			}
			}
}
