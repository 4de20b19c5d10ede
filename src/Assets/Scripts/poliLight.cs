/*
 * Blinks lightBlueObj and lightRedObj in a repeating one-second cycle: blue flashes twice in the
 * first half and red flashes twice in the second half. Each flash lasts 0.15 s and is followed by
 * 0.1 s with both lights off.
 */
using UnityEngine;

[System.Serializable]
public class poliLight : MonoBehaviour
{
    public GameObject lightBlueObj;
    public GameObject lightRedObj;
    private float timer = 0;
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	    timer = timer + Time.deltaTime;
	    // Resets to 0 once past 1 and drops the remainder, so each cycle lasts at least one
	    // second. At exactly 1 no branch matches, and the renderers keep their state for that
	    // frame.
	    if(timer>1){
	        timer=0;
	    }
	    if(0<=timer && timer < 0.15f){
	        lightBlueObj.transform.renderer.enabled = true;
	        lightRedObj.transform.renderer.enabled = false;
	    }else if(0.15f<=timer && timer < 0.25f){
	        lightBlueObj.transform.renderer.enabled = false;
	        lightRedObj.transform.renderer.enabled = false;
	    }else if(0.25f<=timer && timer < 0.4f){
	        lightBlueObj.transform.renderer.enabled = true;
	        lightRedObj.transform.renderer.enabled = false;
	    }else if(0.4f<=timer && timer < 0.5f){
	        lightBlueObj.transform.renderer.enabled = false;
	        lightRedObj.transform.renderer.enabled = false;
	    }else if(0.5f<=timer && timer < 0.65f){
	        lightBlueObj.transform.renderer.enabled = false;
	        lightRedObj.transform.renderer.enabled = true;
	    }else if(0.65f<=timer && timer < 0.75f){
	        lightBlueObj.transform.renderer.enabled = false;
	        lightRedObj.transform.renderer.enabled = false;
	    }else if(0.75f<=timer && timer < 0.9f){
	        lightBlueObj.transform.renderer.enabled = false;
	        lightRedObj.transform.renderer.enabled = true;
	    }else if(0.9f<=timer && timer < 1f){
	        lightBlueObj.transform.renderer.enabled = false;
	        lightRedObj.transform.renderer.enabled = false;
	    }
	    
	}
	
}
