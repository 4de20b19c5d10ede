/*
 * Runs a short entry move for three cars. Start puts poliCar1, 2 and 3 at local z -18, -14 and
 * -20, and sets y to 0 in the rotations of cars 1 and 2. Update advances each car at 30 units per
 * second until cars 1 and 2 reach z 4 and car 3 reaches z -7.5. Cars 1 and 2 are turned once they
 * pass 3.8.
 */
using UnityEngine;

[System.Serializable]
public class poliCarSet : MonoBehaviour
{
    public GameObject poliCar1;
    public GameObject poliCar2;
    public GameObject poliCar3;
	// Use this for initialization
	public virtual void  Start (){
        //---------car1--------
        Vector3 temp1;
        temp1 = poliCar1.transform.localPosition;
        temp1.z = -18f;
        poliCar1.transform.localPosition = temp1;
        Quaternion temp2;
        temp2 = poliCar1.transform.localRotation;
        // Only the quaternion's y component is written; the other components keep their values.
        temp2.y = 0f;
        poliCar1.transform.localRotation = temp2;
        
        //--------car2------
        Vector3 temp3;
        temp3 = poliCar2.transform.localPosition;
        temp3.z = -14.0f;
        poliCar2.transform.localPosition = temp3;
        Quaternion temp4;
        temp4 = poliCar2.transform.localRotation;
        temp4.y = 0f;
        poliCar2.transform.localRotation = temp4;
        
        //--------car3------
        Vector3 temp5;
        temp5 = poliCar3.transform.localPosition;
        temp5.z = -20.0f;
        poliCar3.transform.localPosition = temp5;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	    // A car stops on the first frame its z reaches its limit, so it can overshoot by one
	    // frame's step. For example, car 1 covers 22 units in about 0.73 s.
	    if(poliCar1.transform.localPosition.z < 4){
	    Vector3 temp = poliCar1.transform.localPosition;
	    temp.z = temp.z + (30 * Time.deltaTime);
	    poliCar1.transform.localPosition = temp;
	    }
	    if(poliCar2.transform.localPosition.z < 4){
	    Vector3 temp2 = poliCar2.transform.localPosition;
	    temp2.z = temp2.z + (30 * Time.deltaTime);
	    poliCar2.transform.localPosition = temp2;
	    }
	    if(poliCar3.transform.localPosition.z < -7.5f){
	    Vector3 temp3 = poliCar3.transform.localPosition;
	    temp3.z = temp3.z + (30 * Time.deltaTime);
	    poliCar3.transform.localPosition = temp3;
	    }
	    // Cars 1 and 2 get opposite y values, -0.25 and 0.25, rewritten on every frame past 3.8,
	    // including while they still move up to 4.
	    if(poliCar1.transform.localPosition.z > 3.8f){
	    Quaternion temprot2 = poliCar1.transform.localRotation;
	    temprot2.y = -0.25f;
	    poliCar1.transform.localRotation = temprot2;
	    }
	    
	    if(poliCar2.transform.localPosition.z > 3.8f){
	    Quaternion temprot3 = poliCar2.transform.localRotation;
	    temprot3.y = 0.25f;
	    poliCar2.transform.localRotation = temprot3;
	    }
	}
	
}
