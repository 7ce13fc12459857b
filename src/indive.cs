/*
 * Tooltip for a timed effect icon: the texture is cleared once dur seconds have passed since tt,
 * and while the mouse is near, the name, description and duration are drawn.
 */
using UnityEngine;

//Tooltip script for the inventory
[System.Serializable]
public class indive : MonoBehaviour {
	public string nom;
	public string desc;
	public float dur;
	public bool sh;
	public float tt;
	public Vector2 mo;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if(Time.fixedTime > tt + dur){guiTexture.texture = null;}
		
		mo = new Vector2(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height);
		// The mouse position is scaled to 0–1 screen fractions to match the GUITexture position,
		// and a distance of 0.05 or less counts as hovering.
		if(Vector3.Distance(mo, transform.position) <= 0.05f){sh = true;}else{sh = false;}
		
	}
	public virtual void OnGUI(){
	if(guiTexture.texture != null && sh && !(Screen.lockCursor)){
	
	GUI.Box(new Rect(Screen.width*0.75f - 160, Screen.height*0.05f + 190, 220,90), (nom));
	GUI.color = Color.white;
	GUI.Label(new Rect(Screen.width*0.75f - 150, Screen.height*0.05f + 200, 200, 40), (desc));
	GUI.Label(new Rect(Screen.width*0.75f - 150, Screen.height*0.05f + 240, 200, 40), ("Duration: " + dur + " sec"));
	}}
public virtual void Main(){}
}
