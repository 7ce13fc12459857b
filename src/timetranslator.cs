/*
 * Formats seconds as "hh:mm:ss", or as "mm:ss" with hours folded into minutes. For example, 3725
 * gives "01:02:05" or "62:05".
 */
using UnityEngine;

public class timetranslator : MonoBehaviour {

	public string SecToTime(int sec, bool includeh){
		
	var hours = 0;
	var min = 0;
	var secs = 0;
		string hr=null;
		string mm=null;
		string ss=null;
	hours = (int)Mathf.Floor(sec/3600);
	min= (int)Mathf.Floor((sec-(hours*3600)) / 60);
	secs= sec-((hours*3600+min*60));
	if (!includeh) min += hours*60;


	// Only values below 10 are padded.
	if (hours < 10) hr = "0"+hours; else hr = ""+hours;
	if (min < 10) mm = "0"+min; else mm = ""+min;
	if (secs < 10) ss = "0"+secs; else ss = ""+secs;	

	if (!includeh){
	return mm +":"+ss;
	} else {
	return hr +":"+ mm + ":" + ss;	
	}
	

	
	

    }

}
