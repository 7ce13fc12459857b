/*
 * Shows a GUIText label that waits its turn, then drifts upward and fades out over duration
 * seconds before destroying itself.
 */
using UnityEngine;

public class ptsfloat : MonoBehaviour {
	public Color color = new Color(0.8f,0.8f,0,1f);
	
	public float scroll = 0.05f;
	
	public float duration = 1.5f;
	
	public float alpha;
	
	public bool started = false;
	public bool selected = false;
	
	public string tex;
	public float timetostart = 0;
	
	public float tt;


	public void Start () {
	
	guiText.material.color = color;
	alpha = 1;
	

	}
	
	

	public void Update () {
	
	if (started){
	guiText.text = tex;
if (alpha > 0){var tempPos = transform.position; tempPos.y += scroll * Time.deltaTime; transform.position = tempPos;    
// Alpha drops by deltaTime/duration each frame, so with duration 1.5 it goes from 1 to 0 in about
// 1.5 seconds.
alpha -= Time.deltaTime / duration;                       
var tempColor = guiText.material.color;                  
tempColor.a = alpha;                                       
guiText.material.color = tempColor;}else{                  
Destroy(gameObject);}} else if (!selected){

// Adds one second of delay for each other label already queued or showing, so each label waits
// its turn.
var myobj = GameObject.FindGameObjectsWithTag("dgui");
for (int i = 0; i < myobj.Length; ++i)
{
    if (((ptsfloat)myobj[i].GetComponent(typeof(ptsfloat))).selected && myobj[i] != gameObject) timetostart +=1;

}

// Once this label is marked selected, labels that start later count it. Its own wait is measured
// from tt.
selected = true;
tt = Time.fixedTime;

} else if (Time.fixedTime > tt + timetostart) {started = true;}



	}
}
