/*
 * Swaps an AICore's stats between daySt and nightSt as the BANK.dayobj hour changes period, on the
 * server or offline; x and y are truncated into max hp and damage, and z and w set attack and run
 * speed.
 */
using UnityEngine;

[System.Serializable]
public class daynightAI : MonoBehaviour {
	public int nightHour;
	public int dayHour;
	public Vector4 daySt;
	public Vector4 nightSt;
	public bool locket;
	public AICore leai;
	
	public virtual void  Start (){
		leai = (AICore) GetComponent(typeof(AICore));
		// locket starts opposite to the current period, so the first Update applies that period's
		// stats.
		if ((BANK.dayobj.time > nightHour) || (BANK.dayobj.time < dayHour))
		{
			locket = false;
		}
		
		else
		{
			locket = true;
		}
		
	}
	
	public virtual void  Update (){
		if (!BANK.isConnected() || Network.isServer)
		{
			if ((BANK.dayobj.time > nightHour) || (BANK.dayobj.time < dayHour))
			{
				if (!locket)
				{
					leai.mhp = (int) nightSt.x;
					leai.dmg = (int) nightSt.y;
					leai.atkSpeed = nightSt.z;
					leai.runspeed = nightSt.w;
					locket = true;
				}
			}
			
			else
			{
				if (locket == true)
				{
					leai.mhp = (int) daySt.x;
					leai.dmg = (int) daySt.y;
					leai.atkSpeed = daySt.z;
					leai.runspeed = daySt.w;
					locket = false;
				}
			}
		}
	}
}
