/*
 * Moves the object to nightPlace or dayPlace as the BANK.dayobj hour changes period; because
 * locket starts false, it stays where it was placed until the first night.
 */
using UnityEngine;

[System.Serializable]
public class changeplacehour : MonoBehaviour {
	public int nightHour;
	public int dayHour;
	public Transform dayPlace;
	public Transform nightPlace;
	public bool locket;
	
	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
		if ((BANK.dayobj.time > nightHour) || (BANK.dayobj.time < dayHour))
		{
			if (!locket)
			{
				transform.position = nightPlace.position;
				transform.rotation = nightPlace.rotation;
				locket = true;
			}
		}
		
		else
		{
			if (locket == true)
			{
				transform.position = dayPlace.position;
				transform.rotation = dayPlace.rotation;
				locket = false;
			}
		}
	}
}
