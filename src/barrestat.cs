/*
 * Shows messages in a four-line text log: the instance with id 4 registers as BANK.barreobj, and
 * each Message pushes the older lines up through bar3, bar2 and bar1.
 */
using UnityEngine;

[System.Serializable]
public class barrestat : MonoBehaviour {
	public int id;
	public float tt;
	
	public virtual void  Start (){
		if (id == 4)
		{
			BANK.barreobj = this;
			tt = Time.fixedTime;
		}
		
	}
	
	public virtual void  Update (){
		if (id == 4)
		{
			if (Time.fixedTime > tt + 11)
			{
				tt = Time.fixedTime;
			}
			
		}
		
	}
	
	public virtual void  Message ( string mess ,   Color col  ){
		// Shifts text and color up one line, dropping bar1's old line, before this line takes the
		// new message.
		GameObject.Find("bar1").guiText.text = GameObject.Find("bar2").guiText.text;
		GameObject.Find("bar2").guiText.text = GameObject.Find("bar3").guiText.text;
		GameObject.Find("bar3").guiText.text = guiText.text;
		GameObject.Find("bar1").guiText.color = GameObject.Find("bar2").guiText.color;
		GameObject.Find("bar2").guiText.color = GameObject.Find("bar3").guiText.color;
		GameObject.Find("bar3").guiText.color = guiText.color;
		tt = Time.fixedTime;
		guiText.text = mess;
		guiText.color = col;
	}
}
