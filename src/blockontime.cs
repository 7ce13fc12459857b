/*
 * Turns a collider on or off by the BANK.dayobj hour, so a place is blocked at night or by day,
 * and tells the local player when it opens.
 */
using UnityEngine;

[System.Serializable]
public class blockontime : MonoBehaviour {
	public int nightHour;
	public int dayHour;
	public bool blockAtNight;
	public int heure;
	public bool locket;
	
	public virtual void  Start (){
		if (blockAtNight == true)
		{
			// The opening hour shown in the message: dayHour when blocking at night, nightHour
			// otherwise.
			heure = dayHour;
		}
		
		else
		{
			heure = nightHour;
		}
		
		// locket tells which state the collider is in, so the first Update sets the hour's state.
		locket = collider.enabled == blockAtNight;
	}
	
	public virtual void  Update (){
		if ((BANK.dayobj.time > nightHour) || (BANK.dayobj.time < dayHour))
		{
			if (!locket)
			{
				collider.enabled = blockAtNight;
				locket = true;
			}
		}
		
		else
		{
			if (locket)
			{
				collider.enabled = !blockAtNight;
				locket = false;
			}
		}
	}
	
	public virtual void  OnCollisionEnter ( Collision coll  ){
		if ((PlayerCore) coll.transform.root.GetComponent(typeof(PlayerCore)) == BANK.plcore){
			BANK.barreobj.Message("This place opens at " + heure + ":00", Color.white);
		}
	}
}
