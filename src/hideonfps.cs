using UnityEngine;

//Hides GUI components if in FPS
[System.Serializable]
public class hideonfps : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(BANK.fps){int abb = 1;Color aab = ((Component)this).guiTexture.color;aab.a = (abb);((Component)this).guiTexture.color = aab;}
		else{int abb = 0;Color aab = ((Component)this).guiTexture.color;aab.a = (abb);((Component)this).guiTexture.color = aab;}
	}

       public virtual void Main(){}
	
}
