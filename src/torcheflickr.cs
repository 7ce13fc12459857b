/*
 * Every 0.1 seconds picks a target intensity from 3 to 4.5 and eases this light toward it with
 * SmoothDamp.
 */
using UnityEngine;


public class torcheflickr : MonoBehaviour {
	
	public float tt;
	public float intt;

	public void Start () {
	

	BANK.veloz= 0;
	
	}

	public void Update () {

	if (Time.fixedTime > tt){
	intt = Random.Range(3f, 4.5f);
	tt = Time.fixedTime + 0.1f;
	}
	light.intensity = Mathf.SmoothDamp (light.intensity, intt, ref BANK.veloz, 0.1f);
	
	}
}
