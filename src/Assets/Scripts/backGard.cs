/*
 * When a "Player"-tagged collider leaves this trigger while LoadObj's LoadOff.stayOn is 1, this
 * collider turns solid and LoadOff.backGardOut is set to 1.
 */
using UnityEngine;

[System.Serializable]
public class backGard : MonoBehaviour
{
    public GameObject LoadObj;
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
        if(LoadObj.GetComponent<LoadOff>().stayOn == 1){
            if(other.transform.tag == "Player"){
                this.transform.collider.isTrigger = false;
                LoadObj.GetComponent<LoadOff>().backGardOut = 1;
            }
        }
	}
	
}
