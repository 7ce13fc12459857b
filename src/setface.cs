/*
 * Tints this GUI texture white on hover and grey otherwise, and a click passes urltogo to the main
 * camera's facechangemenu.
 */
using UnityEngine;

public class setface : MonoBehaviour {

	public string urltogo;
	public void OnMouseEnter () {
	
	guiTexture.color = Color.white;
	
	}
	public void OnMouseExit () {
	
	guiTexture.color = Color.grey;
	
	}
	
	public void OnMouseDown () {
	
	((facechangemenu)Camera.mainCamera.GetComponent(typeof(facechangemenu))).url = urltogo;
	

	
	}	
	
}
