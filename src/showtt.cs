/*
 * Registers itself as BANK.shtt and draws am as a percentage label and a bar up to 165 pixels
 * wide.
 */
using UnityEngine;

public class showtt : MonoBehaviour {

	public float am = 1;
	
	public void Start () {
	
	BANK.shtt = this;
	
	}
	
	public void Update () {

	}
	
	public void OnGUI (){
	GUI.Label(new Rect(Screen.width-200,10,200,25), "Delay before usage: " + Mathf.Round(am * 100) + "%");
	GUI.Box(new Rect(Screen.width-200,10,am*165,25), string.Empty);
	
	}
	
}
