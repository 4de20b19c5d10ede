/*
 * Spins this object about y at 150 degrees per second; when a "Player"-tagged collider is inside
 * its trigger, it spawns SE_coinObj at its pose and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class coin : MonoBehaviour
{
    public GameObject SE_coinObj;
	// Use this for initialization
	public virtual void  Start (){
	    Quaternion temp2;
	    temp2 = transform.localRotation;
	    temp2.y = Random.Range(0.0f, 1.0f);
	    transform.localRotation = temp2;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	    transform.Rotate(0, 150*Time.deltaTime, 0);
	}
	
	public virtual void  OnTriggerStay ( Collider other  ){
	    if(other.transform.tag == "Player"){
	        Instantiate(SE_coinObj, transform.position, transform.rotation);
	        Destroy(gameObject);
	    }
	}
	
}
