/*
 * Blinks the boostL and boostR renderers at random moments. Each time a random limit of 1 to 5
 * seconds passes, Update shows both renderers, picks a new limit and starts a 0.3-second blink
 * sequence timed by timer2; afterwards both stay hidden until the next trigger.
 */
using UnityEngine;

[System.Serializable]
public class boost : MonoBehaviour
{
    public GameObject boostL;
    public GameObject boostR;
    private float timer = 0;
    private float timer2 = 0;
    private float limitTime;
    private int boostOn = 0;
	// Use this for initialization
	public virtual void  Start (){
	    boostL.transform.renderer.enabled = false;
	    boostR.transform.renderer.enabled = false;
	    limitTime = Random.Range(1.0f, 5.0f);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	    timer = timer + Time.deltaTime;
	    // timer restarts here, so each interval is measured from the previous trigger; the
	    // sequence cannot overlap itself, because the shortest interval is 1 s.
	    if(timer>limitTime){
	        boostL.transform.renderer.enabled = true;
	        boostR.transform.renderer.enabled = true;
	        timer = 0;
	        limitTime = Random.Range(1.0f, 5.0f);
	        boostOn = 1;
	    }
	    
	    if(boostOn == 1){
	        timer2 = timer2 + Time.deltaTime;
	        //立ち上がり
	        if(0 <= timer2 && timer2<0.05f){
	        }else if(0.05 <= timer2 && timer2 < 0.1f){
	            boostL.transform.renderer.enabled = true;
	            boostR.transform.renderer.enabled = true;
	        }else if(0.1f <= timer2 && timer2 < 0.15f){
	            boostL.transform.renderer.enabled = false;
	            boostR.transform.renderer.enabled = false;
	        }else if(0.15f <= timer2 && timer2 < 0.2f){
	            boostL.transform.renderer.enabled = true;
	            boostR.transform.renderer.enabled = true;
	        }else if(0.2f <= timer2 && timer2 < 0.25f){
	            boostL.transform.renderer.enabled = false;
	            boostR.transform.renderer.enabled = false;
	        }else if(0.25f <= timer2 && timer2 < 0.3f){
	            boostL.transform.renderer.enabled = true;
	            boostR.transform.renderer.enabled = true;
	        }
	        //消失
	        if(timer2 >= 0.3f){
                boostL.transform.renderer.enabled = false;
                boostR.transform.renderer.enabled = false;
                timer2 = 0;
                boostOn=0;
	        }
	    }
	    
	}
	
}
