using UnityEngine;

//Hides GUI components if in FPS
[System.Serializable]
public class hideonfps : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The reverse of invisifps: the texture shows only in first-person view.
		if(BANK.fps){Color col = guiTexture.color;col.a = 1;guiTexture.color = col;}
		else{Color col = guiTexture.color;col.a = 0;guiTexture.color = col;}
	}

       public virtual void Main(){}
	
}
