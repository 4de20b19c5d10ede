/*
 * When the player enters this trigger, plays its AudioSource and, if
 * SpeedMeterController.currentSpeed is above 80, sets PatController.objectBombON to 1; leaving the
 * trigger stops the sound.
 */
using UnityEngine;

[System.Serializable]
public class water : MonoBehaviour
{
    private GameObject PatControllerObj;
    private GameObject SpeedMeterControllerObj;
	
	// Use this for initialization
	public virtual void  Start (){
	    // The controllers are looked up by tag once and reused on every trigger.
	    PatControllerObj = GameObject.FindWithTag("PatController");
	    SpeedMeterControllerObj = GameObject.FindWithTag("SpeedMeterController");
	}
	
	// Update is called once per frame
	public virtual void  Update (){
    	
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
	    if(other.transform.tag == "Player"){
	        if(SpeedMeterControllerObj.GetComponent<SpeedMeterController>().currentSpeed>80){
	        PatControllerObj.GetComponent<PatController>().objectBombON = 1;
	        }
	        this.audio.Play();
	    }
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
	    if(other.transform.tag == "Player"){
	        this.audio.Stop();
	    }
	}
	
}
