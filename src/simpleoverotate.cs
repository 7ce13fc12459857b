/*
 * Moves and rotates the object each frame by tr and ro times speed per second, in local space.
 */
using UnityEngine;

public class simpleoverotate : MonoBehaviour {

	public Vector3 tr;
	public Vector3 ro;
	
	public float speed;
	
	public void Update () {

	transform.Translate (tr * speed * Time.deltaTime);
	transform.Rotate (ro * speed * Time.deltaTime);

	}

}
