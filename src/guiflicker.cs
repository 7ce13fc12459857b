using UnityEngine;

//Unused yet.
[System.Serializable]
public class guiflicker : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {

		
	}
	public virtual void Update(){


	}

       public virtual void Main(){}
	
}
