/*
 * While BANK.mp is above zero, posts a reminder at most every 10 seconds and blinks the GUI
 * texture in 0.8-second on and off phases.
 */
using UnityEngine;

[System.Serializable]
public class pointsflash : MonoBehaviour
{
    public float tt=0;
    public float tt2=0;
    public bool isE=false;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	    if ((BANK.mp>0&&!((Time.fixedTime<=this.tt2+10)))) { 
	        BANK.barreobj.Message("You have unspent mastery points", Color.red);
	        this.tt2 = Time.fixedTime;
	    }
	    // isE alternates the phases; the show phase turns the texture on only when points remain,
	    // but the hide phase always turns it off.
	    if ((!(this.isE)&&!((Time.fixedTime<=this.tt+0.8f)))) { 
	        if (BANK.mp>0) { 
	            this.guiTexture.enabled = true;
	        }
	        this.tt = Time.fixedTime;
	        this.isE = true;
	    }
	    if ((this.isE&&!((Time.fixedTime<=this.tt+0.8f)))) { 
	        this.guiTexture.enabled = false;
	        this.tt = Time.fixedTime;
	        this.isE = false;
	    }
	}
	
	public virtual void Main ()
	{
	}
}
