/*
 * Switches an AudioSource between a night clip and a day clip as the BANK.dayobj clock crosses the
 * hours; locket records that the night clip is set, and a clip that stopped is restarted.
 */
using UnityEngine;

[System.Serializable]
public class aw : MonoBehaviour {
	public AudioClip daysound;
	public AudioClip nightsound;
	public int nightHour;
	public int dayHour;
	public bool locket;
	
	public virtual void  Start (){
		

	}
	
	public virtual void  Update (){
		if ((BANK.dayobj.time > nightHour) || (BANK.dayobj.time < dayHour))
		{
			//night
			if (!locket || !audio.isPlaying)
			{
				audio.Stop();
				audio.clip = nightsound;
				audio.Play();
				locket = true;
			}
		}
		
		else
		{
			//day
			if (locket || !audio.isPlaying)
			{
				audio.Stop();
				audio.clip = daysound;
				audio.Play();
				locket = false;
			}
		}
	}
}
