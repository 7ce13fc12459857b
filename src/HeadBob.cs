/*
 * Bobs this object's local Y along a sine wave while movement input is held, as long as BANK.fps
 * is set and none of the checked BANK.inv flags is on. When the input stops, the timer resets and
 * Y snaps back to midpoint.
 */
using UnityEngine;

public class HeadBob : MonoBehaviour {

	private float timer;
	public float bobbingSpeed;
	public float bobbingAmount;
	public float midpoint;
	
	public HeadBob(){
	
	
 	bobbingSpeed = 0.2f;
 	bobbingAmount = 0.08f;
 	midpoint = 1;
 	
	}

	public void Update () {
	if (BANK.fps && !BANK.inv.inInv && !BANK.inv.inEqu  && !BANK.inv.inCraft && !BANK.inv.inNPC  && !BANK.inv.inMas ){
  	var waveSlice = 0.0f;
  	var horizontal = Input.GetAxis("Horizontal");
  	var vertical = Input.GetAxis("Vertical");

 
  	if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0){
    timer = 0.0f;
 	} else {
 	
    // The sine is sampled before the timer advances, so the first moving frame gives sin(0) = 0
    // and takes the midpoint branch.
    waveSlice = Mathf.Sin(timer);
    timer = timer + bobbingSpeed;
    if (timer > Mathf.PI * 2){
      timer = timer - (Mathf.PI * 2);
    } }
    
    if (waveSlice != 0){
   var translateChange = waveSlice * bobbingAmount;
   var totalAxes = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
   // Diagonal input sums to as much as 2, so clamping caps the offset at bobbingAmount; for
   // example 0.5 + 0.5 still gives the full 0.08.
   totalAxes = Mathf.Clamp (totalAxes, 0.0f, 1.0f);
   translateChange = totalAxes * translateChange;
   var localY = midpoint + translateChange;
   var localPos = transform.localPosition; localPos.y = localY; transform.localPosition = localPos;
     	
     	
    }else{
   var localPos2 = transform.localPosition; localPos2.y = midpoint; transform.localPosition = localPos2;
    	
    
    }
	}
	}
}
