/*
 * Drives the local player's movement each frame from keyboard input: sprint, a scripted jump, a
 * forward obstacle probe, and either third-person steering toward target points under the camera
 * or first-person translation along the facing. Start turns the component off on networked copies
 * owned by other players, registers it as BANK.moves and caches the target transforms by fixed
 * child paths, which Update then reads. Movement is suppressed while any Inventaire panel is open,
 * and during NPC dialogue the body is turned toward inve.NPCpos instead.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	public  float speed;
	public float tt = 0;
	public bool mustt;
	
	/// <summary>
	/// Points under Camera/targs; the offset from this object to one of them gives both the heading
	/// to turn to and the direction to move.
	/// </summary>
	public Transform avant;
	public Transform droite;
	public Transform gauche;
	
	/// <summary>
	/// Rear counterparts, used while S is held.
	/// </summary>
	public Transform avantI;
	public Transform droiteI;
	public Transform gaucheI;
	
	/// <summary>
	/// Targets for sideways moves when neither W nor S is held.
	/// </summary>
	public Transform gaucheC;
	public Transform droiteC;
	/// <summary>
	/// True when the forward probe ray hits something within one unit; it only blocks W movement.
	/// </summary>
	public bool disabledF;
	
	public Transform colldetectF;
	public Inventaire inve;
	
	
	/// <summary>
	/// Jump state: jtt is the time before which a new jump is refused, jf the current upward rate,
	/// jf2 its starting value, jumptime the full lockout and jumptime2 the length of the rise.
	/// </summary>
	public float jtt;
	public float jf;
	public float jf2;
	public float jumptime;
	public float jumptime2;
	public bool isj;
	public float speedmult;
	
	
	
			public void Start () {
				// On another player's networked copy the component turns itself off, so only the
				// owner's input moves the body.
				if(Network.isServer || Network.isClient){
					if(!transform.root.networkView.isMine){
						enabled = false;
					}
				}
				// Offline there is nothing to synchronise, so the networkView is switched off.
				if(!Network.isServer && !Network.isClient){
					networkView.enabled = false;
				}
			
				if(!BANK.isConnected() || transform.root.networkView.isMine){
					BANK.moves = this;
				}
				
				inve = transform.root.GetComponent<Inventaire>();
				
				// Each lookup walks a fixed child path, and Update dereferences these fields
				// without checks, so renaming a child in the hierarchy breaks movement.
				avant            = transform.root.Find("Camera").Find("targs").Find ("Front");
				droite           = transform.root.Find("Camera").Find("targs").Find ("Right");
				gauche           = transform.root.Find("Camera").Find("targs").Find ("Left");
				
				avantI           = transform.root.Find("Camera").Find("targs").Find ("FrontI");
				droiteI          = transform.root.Find("Camera").Find("targs").Find ("RightI");
				gaucheI          = transform.root.Find("Camera").Find("targs").Find ("LeftI");
			
				gaucheC          = transform.root.Find("Camera").Find("targs").Find ("LeftC");
				droiteC          = transform.root.Find("Camera").Find("targs").Find ("RightC");
				
				colldetectF      = transform.root.Find("Graph2").Find("Graph").Find ("colldetect");
				
				// With these values a jump rises for 0.25 s and refuses a new jump for 0.6 s, as
				// traced in Update.
				jf2 = 0.70f;
				jumptime2 = 0.25f;
			}
			
			public void Update () {
				// Sprint needs Shift plus a forward key in first person, or Shift alone in third
				// person, and only applies when the sprint preference key exists; it scales speed
				// by 1.3 and raises the head bob.
				if(Input.GetKey(KeyCode.LeftShift) && (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.Z) || !BANK.fps)){
					if(PlayerPrefs.HasKey("sprint")){
						speedmult = 1.3f;
						transform.root.Find("Camera").Find("cam").GetComponent<HeadBob>().bobbingAmount = 0.18f;
					}
				}else{
					speedmult = 1.0f;
					transform.root.Find("Camera").Find("cam").GetComponent<HeadBob>().bobbingAmount = 0.11f;
				}
				// Copies maxSpeed into speed whenever fixedTime has passed tt; since tt is set to
				// fixedTime plus zero, this happens on every frame in which fixedTime has
				// advanced.
				if(Time.fixedTime <= tt){}else{
				speed = BANK.plcore.maxSpeed;
				tt = Time.fixedTime + 0;}
				
				//jump
				if(Input.GetKeyDown(KeyCode.Space) && Time.fixedTime > jtt){
					isj = true;
					jumptime = jf2 / 0.7f * 0.6f;
					jf = jf2;
					jtt = Time.fixedTime + jumptime;
					transform.root.rigidbody.useGravity = false;
				}
				
				if(isj){
				// Upward rate is jf * 50 units per second, 35 at the start, falling by jf2 /
				// jumptime2 = 2.8 per second, so jf nears zero after 0.25 s and the rise covers
				// about 4.4 units.
				transform.root.Translate(0, jf * Time.deltaTime * 50, 0, Space.World);
				jf -= jf2 * (1 / jumptime2) * Time.deltaTime;
				
				// jtt - jumptime + jumptime2 equals the jump start plus 0.25 s; past it gravity is
				// restored and the body falls under physics.
				if(Time.fixedTime > jtt - jumptime + jumptime2){
					isj = false;
					transform.root.rigidbody.useGravity = true;
				
				}
				}
				
					
				// Walk detection collision
				disabledF = Physics.Raycast(colldetectF.position, colldetectF.TransformDirection(Vector3.forward), 1);
				
					
				
				// No movement at all while the inventory, equipment, crafting, NPC or inMas panel
				// is open.
				if(!inve.inInv && !inve.inEqu && !inve.inCraft && !inve.inNPC && !inve.inMas){
				// 3rd person movements
				if(!BANK.fps){
					// Forward with A/Q or D steers toward the left or right target at mult 1,
					// while plain forward uses mult 1.5 in this branch; each turn slerps a
					// fraction 5 * deltaTime of the way to the target heading per frame.
					if((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.Z)) && !disabledF){
							float mult;
							Vector3 relpos;
				        	if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.Q)){
				        		mult = 1;
				        		relpos = gauche.position - transform.position;
				            	if(!BANK.fps) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relpos), 5*Time.deltaTime);
				        	}else if(Input.GetKey(KeyCode.D)){
				        		mult = 1;
				        		relpos = droite.position - transform.position;
				            	if(!BANK.fps) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relpos), 5*Time.deltaTime);
				        	}else{
				        		if(!BANK.fps) mult = 1.5f;
				        		else mult = 0.8f;
				        		relpos = avant.position - transform.position;
				            	transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relpos), 5*Time.deltaTime);
				        	}
				        	Vector3 relmove;
				        	// The world-space offset to the target is rotated by the root's
				        	// orientation and then applied in the root's local space, scaled by
				        	// speed, sprint and mult.
				        	relmove = transform.root.TransformDirection(relpos);
				        	transform.root.Translate(relmove*speed*speedmult*mult*Time.deltaTime, Space.Self);
						}else if(Input.GetKey(KeyCode.S)){
							Vector3 relp2;
							if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.Q)){
				        		relp2 = gaucheI.position - transform.position;
				            	if(!BANK.fps) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relp2), 5*Time.deltaTime);
				        	}else if(Input.GetKey(KeyCode.D)){
				        		relp2 = droiteI.position - transform.position;
				            	if(!BANK.fps) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relp2), 5*Time.deltaTime);
				        	}else{
				        		relp2 = avantI.position - transform.position;
				            	if(!BANK.fps) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relp2), 5*Time.deltaTime);
				        	}
				        	Vector3 relmove2;
				        	relmove2 = transform.root.TransformDirection(relp2);
				        	transform.root.Translate(relmove2*speed*speedmult*0.4f*Time.deltaTime, Space.Self);
						}else if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.Q)){
							Vector3 leftrelp3;
				        	leftrelp3 = gaucheC.position - transform.position;
				        	Vector3 relmove3;
				        	relmove3 = transform.root.TransformDirection(leftrelp3);
		           			if(!BANK.fps) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(leftrelp3), 5*Time.deltaTime);
				        	transform.root.Translate(relmove3*speed*speedmult*0.4f*Time.deltaTime, Space.Self);
						}else if(Input.GetKey(KeyCode.D)){
							Vector3 rightrelp3;
				        	rightrelp3 = droiteC.position - transform.position;
				        	Vector3 relmove4;
				        	relmove4 = transform.root.TransformDirection(rightrelp3);
							if(!BANK.fps) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(rightrelp3), 5*Time.deltaTime);
				        	transform.root.Translate(relmove4*speed*speedmult*0.4f*Time.deltaTime, Space.Self);
						}
						
				}else{
				
					// First person: each key adds its own translation along this object's facing,
					// so pressed keys combine; forward runs at 6.28 times speed and the other
					// directions at 3.14.
					if(!disabledF && (Input.GetKey(KeyCode.W) ||Input.GetKey(KeyCode.Z)))        transform.root.Translate(transform.TransformDirection(Vector3.forward) * Time.deltaTime * speed * speedmult * 6.28f);
			        if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.Q))          transform.root.Translate(transform.TransformDirection(Vector3.left)  * Time.deltaTime * speed * speedmult * 3.14f);
			        if(Input.GetKey(KeyCode.D))          transform.root.Translate(transform.TransformDirection(Vector3.right) * Time.deltaTime * speed * speedmult * 3.14f);
			        if(Input.GetKey(KeyCode.S))          transform.root.Translate(transform.TransformDirection(Vector3.back) * Time.deltaTime * speed * speedmult * 3.14f);
			        
			        
				}
				}else if(inve.inNPC){
					Vector3 relpos;
					relpos = inve.NPCpos - transform.position;	
					float cry;
					cry = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relpos), 99999*Time.deltaTime).y;
					Quaternion transqut = transform.rotation;
					transqut.y = cry;
					transform.rotation = transqut;
				}
				
			
			}
}
