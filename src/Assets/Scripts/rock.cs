/*
 * In Start, moves this object randomly from its placed local position: down by 0 to 0.5, along x
 * by -3 to 3, and along z by -3 to 3 unless Load3 is true.
 */
using UnityEngine;

[System.Serializable]
public class rock : MonoBehaviour
{
    public bool Load3;
	// Use this for initialization
	public virtual void  Start (){
	    float posiy;
	    posiy = transform.localPosition.y;
	    float posix ;
	    posix = transform.localPosition.x;
	    float posiz = 0;
	    // With Load3 set, posiz stays 0 and goes unused, and z keeps its placed value.
	    if(Load3==false){
	        posiz = transform.localPosition.z;
	    }
	    
	    posiy = posiy + (Random.Range(0.0f, 0.5f) * -1);
	    Vector3 temp1;
	    temp1 = transform.localPosition;
	    temp1.y = posiy;
	    transform.localPosition = temp1;
	    
	    posix = posix + Random.Range(-3f, 3f);
	    Vector3 temp2;
	    temp2 = transform.localPosition;
	    temp2.x = posix;
	    transform.localPosition = temp2;
	    
	    if(Load3==false){
	    posiz = posiz + Random.Range(-3f, 3f);
	    Vector3 temp3;
	    temp3 = transform.localPosition;
	    temp3.z = posiz;
	    transform.localPosition = temp3;
	    }
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
}
