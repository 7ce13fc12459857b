/*
 * A companion the player can toggle with the right mouse button. While in control it moves with
 * WASD or ZQSD, turns with mouse X, takes over the shared BANK.camer and strikes what is straight
 * ahead on left click. Only the local owner, or any instance when not connected, reads the toggle
 * and is pulled back near BANK.plcore. Strikes go through DamageForward. Offline they change the
 * hit components directly; online they go through BANK.plcore helpers and RPCs.
 */
using UnityEngine;

[System.Serializable]
public class Puppet : MonoBehaviour
{
    public bool used=false;
    public float speed;
    public float attckspeed;
    public int damg;
    public float intscale;
    public Camera cam;
    public Camera fcam;
    public float tt=0.0f;
	
	public virtual void Start ()
	{
	    // Only instances spawned from the prefab named "Puppet" get these preset stats; any other
	    // object keeps its inspector values.
	    if (gameObject.name == "Puppet(Clone)") { 
	        this.speed = 14;
	        this.attckspeed = 1.0f;
	        this.damg = 7;
	        this.intscale = 1.6f;
	    }
	    // fcam remembers the camera BANK.camer held at start, so it can be restored when control
	    // is released.
	    if ((!(BANK.isConnected())||this.networkView.isMine)) { 
	        this.fcam = BANK.camer;
	    }
	}
	
	public virtual void Update ()
	{
	    if ((!(BANK.isConnected())||this.networkView.isMine)) { 
	        if (Input.GetMouseButtonDown(1)) { 
	            // Control and the puppet camera are each flipped rather than set, so they stay
	            // matched only if they start matched.
	            this.used = (this.used==false);
	            this.cam.gameObject.active = (this.cam.gameObject.active==false);
	        }
	        // Leash: beyond 25 units from the player core it jumps back to 2 units along world z
	        // from the core.
	        if ((Vector3.Distance(this.transform.position, BANK.plcore.transform.position)>25)) { 
	            this.transform.position = (BANK.plcore.transform.position+new Vector3(0, 0, 2));
	        }
	    }
	    if ((BANK.isConnected()&&!(this.networkView.isMine))) { 
	        gameObject.name = "OtherPuppet";
	    }
	    if (this.used) { 
	        // Forward wins over back and left over right when both are held, because of the else
	        // branches.
	        if ((Input.GetKey(KeyCode.W)||Input.GetKey(KeyCode.Z))) { 
	            this.transform.Translate(0, 0, this.speed*Time.deltaTime, Space.Self);
	        } else {
	            if (Input.GetKey(KeyCode.S)) { 
	                this.transform.Translate(0, 0, -this.speed*Time.deltaTime, Space.Self);
	            }
	        }
	        if ((Input.GetKey(KeyCode.A)||Input.GetKey(KeyCode.Q))) { 
	            this.transform.Translate(-this.speed*Time.deltaTime, 0, 0, Space.Self);
	        } else {
	            if (Input.GetKey(KeyCode.D)) { 
	                this.transform.Translate(this.speed*Time.deltaTime, 0, 0, Space.Self);
	            }
	        }
	        // Cooldown: a hit is allowed only once fixedTime passes tt + 1/attckspeed, so
	        // attckspeed 1.0 gives one hit per second. Damage is damg + round(inte × intscale);
	        // with 7 and 1.6 and inte 10 that is 7 + 16 = 23.
	        if ((Input.GetMouseButton(0)&&!((Time.fixedTime<=this.tt+1/this.attckspeed)))) { 
	            DamageForward((int)((this.damg+Mathf.Round(BANK.plcore.inte*this.intscale))), 0, 0);
	            this.tt = Time.fixedTime;
	            if (BANK.isConnected()) { 
	                // Online the hit animation is broadcast to every peer; offline it plays
	                // locally.
	                this.networkView.RPC("anim", RPCMode.All, "Hit", 0.1f);
	            } else {
	                this.anim("Hit", 0.1f);
	            }
	        }
	        transform.Rotate(0, Input.GetAxis("Mouse X")*250*Time.deltaTime, 0);
	        // While in control BANK.camer is set every frame; once released, the owner sets it
	        // back to fcam.
	        BANK.camer = this.cam;
	    } else {
	        if (this.networkView.isMine) { 
	            BANK.camer = this.fcam;
	        }
	    }
	}
	
	/// <summary>
	/// Raycasts forward from the puppet and acts only when the hit object's root lies within 3.1
	/// units. chance is compared against Random.Range(1, 100), whose integer form yields 1 to 99,
	/// and dur is passed on to makeb.
	/// </summary>
	public virtual void DamageForward (int dmg, int chance, int dur)
	{
	    var fwd = transform.TransformDirection(Vector3.forward);
	    var hit = default(RaycastHit);
	    if ((Physics.Raycast(this.transform.position, fwd, out hit)&&!((Vector3.Distance(hit.transform.root.position, this.transform.position)>3.1f)))) { 
	        string tag = hit.transform.root.transform.gameObject.tag;
	        if ((!(Network.isClient)&&!(Network.isServer))) { 
	            if (tag == "Enemyy") { 
	                (hit.transform.root.transform.GetComponent(typeof(AICore)) as AICore).hp-=dmg;
	                (hit.transform.root.transform.GetComponent(typeof(AICore)) as AICore).SetTarget(BANK.plcore.gameObject);
	                BANK.plcore.Textflash(false, dmg, hit.point);
	            } else {
	                // A root counts as a prop by tag or by carrying a propshp component.
	                if (((tag == "props")||(hit.transform.root.GetComponent(typeof(propshp)) as propshp)!=null)) { 
	                    (hit.transform.root.GetComponent(typeof(propshp)) as propshp).hp-=dmg;
	                } else {
	                    if (tag == "Player") { 
	                        BANK.plcore.TakeDamage(dmg, Network.player, false);
	                    }
	                }
	            }
	        } else {
	            if (tag == "Enemyy") { 
	                BANK.plcore.HurtAI(dmg, hit.transform.root.transform.gameObject.name);
	                if (Network.isServer) { 
	                    (hit.transform.root.transform.GetComponent(typeof(AICore)) as AICore).SetTarget(this.gameObject);
	                } else {
	                    // A client that is not the server sends both positions to the server
	                    // through killme.
	                    this.networkView.RPC("killme", RPCMode.Server, BANK.plcore.transform.position, hit.transform.root.position);
	                }
	                BANK.plcore.Textflash(false, dmg, hit.point);
	            } else {
	                if (tag == "Player") { 
	                    BANK.plcore.HurtPlayer(dmg, hit.transform.root.transform.networkView);
	                    if (Random.Range(1, 100)<chance) { 
	                        this.networkView.RPC("makeb", hit.transform.root.transform.networkView.owner, dur);
	                    }
	                } else {
	                    if (((tag == "props")||(hit.transform.root.GetComponent(typeof(propshp)) as propshp)!=null)) { 
	                        BANK.plcore.HurtProps(dmg, hit.transform.root.transform.gameObject.name);
	                    }
	                }
	            }
	        }
	    }
	}
	
	/// <summary>
	/// Marked so it can be invoked through networkView.RPC as well as called directly.
	/// </summary>
	[RPC]
	public virtual void anim (string curra, float time)
	{
	    gameObject.animation.CrossFade(curra, time);
	}
	
	public virtual void Main ()
	{
	}
}
