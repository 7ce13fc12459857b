/*
 * Runs the game clock: the server, or an offline game, rotates this object and advances time in
 * hours, saving both to PlayerPrefs each frame. The server also sends time to the other peers
 * every frame through timec. Every peer picks the skybox from the hour. It registers as
 * BANK.dayobj, which the hour-based scripts read.
 */
using UnityEngine;

[System.Serializable]
public class daymanager : MonoBehaviour {
	public float time;
	public Material day;
	public Material twilight;
	public Material night;
	public Material dawn;
	public string currentdt;
	
	public virtual void  Start (){
		BANK.dayobj = this;
		if (!BANK.isConnected() || Network.isServer)
		{
			if (PlayerPrefs.HasKey("daytime"))
			{
				time = PlayerPrefs.GetFloat("daytime");
				transform.rotation = Quaternion.Euler(PlayerPrefs.GetFloat("dayrotx"), PlayerPrefs.GetFloat("dayroty"), PlayerPrefs.GetFloat("dayrotz"));
				
			}
			
			else
			{
				time = 12;
			}
			
		}
		
	}
	
	public virtual void  Update (){
		if (!BANK.isConnected() || Network.isServer)
		{
			// Both rates finish a cycle in 960 seconds (360 / 0.375 and 24 / 0.025), so an in-game
			// day lasts 16 minutes and the rotation keeps step with the clock.
			transform.Rotate(0, 0.375f*Time.deltaTime, 0, Space.World);
			time += 0.025f*Time.deltaTime;
			// Wraps to 0 rather than subtracting 24, so the small overshoot is dropped.
			if (time > 24){time = 0;}
			PlayerPrefs.SetFloat("daytime", time);
			PlayerPrefs.SetFloat("dayrotx", transform.rotation.eulerAngles.x);
			PlayerPrefs.SetFloat("dayroty", transform.rotation.eulerAngles.y);
			PlayerPrefs.SetFloat("dayrotz", transform.rotation.eulerAngles.z);
		}
		
		// The ranges cover 0 to 24 without overlap, so exactly one applies; each setter changes
		// the skybox only when the phase differs from currentdt.
		if (time >= 6 && time < 8){Dawn();}
		if (time >= 8 && time < 18){Day();}
		if (time >= 18 && time < 21){Twilight();}
		if ((time >= 21) || (time < 6)){Night();}
		if (Network.isServer)
		{
			networkView.RPC("timec", RPCMode.Others, time);
		}
		
	}
	
	public virtual void  Day (){
		if (currentdt != "Day")
		{
			RenderSettings.skybox = day;
			currentdt = "Day";
		}
		
	}
	
	public virtual void  Twilight (){
		if (currentdt != "Twilight")
		{
			RenderSettings.skybox = twilight;
			currentdt = "Twilight";
		}
		
	}
	
	public virtual void  Night (){
		if (currentdt != "Night")
		{
			RenderSettings.skybox = night;
			currentdt = "Night";
		}
		
	}
	
	public virtual void  Dawn (){
		if (currentdt != "Dawn")
		{
			RenderSettings.skybox = dawn;
			currentdt = "Dawn";
		}
		
	}
	
	/// <summary>
	/// Splits a count of seconds into parts; 3725 gives hours 1, minutes 2 and seconds 5, so the
	/// result is 01:02:05, or 02:05 without hours.
	/// </summary>
	public virtual string  SecToTime ( int sec ,   bool includeh  ){
		int hours = 0;
		int mins = 0;
		int seconds = 0;
		string hr = null;
		string mn = null;
		string ss = null;
		hours = (int) Mathf.Floor(sec / 3600);
		mins = (int) Mathf.Floor(( sec - ( hours * 3600 ) ) / 60);
		seconds = sec - ((hours * 3600) + (mins * 60));
		if (hours < 10){hr = "0" +  hours;}
		else{hr = string.Empty +  hours;}
		if (mins < 10){mn = "0" + mins;}
		else{mn = string.Empty + mins;}
		if (seconds < 10){ss = "0" + seconds;}
		else{ss = string.Empty + seconds;}
		if (includeh == false){return mn + ":" + ss;}
		else{return hr + ":" + mn + ":" + ss;}
	}
	
	[RPC]
	public virtual void timec ( float ti  ){
		time = ti;
	}
}
