using UnityEngine;

//This is where you input your face to host. Input a 100x100 face in PNG format. Upload it anywhere and copy the result URL.

[System.Serializable]
public class facechangemenu : MonoBehaviour {
	/// <summary>
	/// Face link being edited, mirrored into the "face" preference.
	/// </summary>
	public string url;
	// Use this for initialization
	public virtual void Start () {

		// No face stored yet leaves the link empty, so the preview shows the default face.
		url = BANK.faceurl ?? string.Empty;

	}
	
	// Update is called once per frame
	public virtual void Update () {

// Written every frame, so whatever is in the text field, an empty string included, becomes the
// stored face without any confirm step.
PlayerPrefs.SetString("face", url);
	}
	
	public virtual void OnGUI(){
		
		GUI.Box(new Rect((Screen.width/2)-100, (Screen.height/2)-200,200,300), "Instructions");
		GUI.Label(new Rect((Screen.width/2)-90, (Screen.height/2)-175,180,350), "Simply upload a 100x100 image to any direct url and paste it here. It will automaticaly be used as your face. We recommend using a 100x100 image in a PNG format. Click on the button on the right to host your image, then right click it, and select Copy image URL.                 Leave blank for the default face, or you can click on any images below to use it.");
		// An empty field makes facechange skip loading and keep the default face.
		url = GUI.TextField(new Rect(Screen.width/2-100, Screen.height/2+120, 200,25), url);
		if(GUI.Button(new Rect((Screen.width/2)-400, (Screen.height/2)+165,200,40), "Back to menu")){
				Application.LoadLevel("menu");
			}
			if(GUI.Button(new Rect((Screen.width/2)+200, (Screen.height/2)+165,200,40), "Host your image")){
				Application.OpenURL("http://www.freeimagehosting.net/upload.php");
			}}


       public virtual void Main(){}
	
}
