/*
 * Spins the object in place around world axes, continuously at set rates or, in manual mode, from
 * the Horizontal and Vertical input axes.
 */
using UnityEngine;

[System.Serializable]
public class rotater : MonoBehaviour
{
    public rotater ()
	{
	    // Speeds are angles in degrees per second, since RotateAround takes degrees and they are
	    // scaled by deltaTime.
	    this.xSpeed = 1;
	    this.ySpeed = 1;
	    this.zSpeed = 1;
	}
	
	public  float xSpeed;
	public  float ySpeed;
	public  float zSpeed;
	public  bool manual=false;
	
	public virtual void Update ()
	{
	    if (!(this.manual)) { 
	        // ySpeed drives the turn about the right axis and xSpeed the turn about the up axis,
	        // matching the manual mapping below.
	        transform.RotateAround (this.transform.position, Vector3.right, this.ySpeed*Time.deltaTime);
	        transform.RotateAround (this.transform.position, Vector3.up, this.xSpeed*Time.deltaTime);
	        transform.RotateAround (this.transform.position, Vector3.forward, this.zSpeed*Time.deltaTime);
	    } else {
	        // An axis value of -1 to 1 scales the speed, so half input turns at half rate and its
	        // sign sets direction.
	        if ((Input.GetAxis("Horizontal")!=0)) { 
	            transform.RotateAround (this.transform.position, Vector3.up, Input.GetAxis("Horizontal")*this.xSpeed*Time.deltaTime);
	        }
	        if ((Input.GetAxis("Vertical")!=0)) { 
	            transform.RotateAround (this.transform.position, Vector3.right, Input.GetAxis("Vertical")*this.ySpeed*Time.deltaTime);
	        }
	    }
	}
	
	public virtual void Main ()
	{
	}
}
