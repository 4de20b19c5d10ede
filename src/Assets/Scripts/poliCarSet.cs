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
        float posiZ;
        posiZ = -18f;
        Vector3 temp1;
        temp1 = poliCar1.transform.localPosition;
        temp1.z = posiZ;
        poliCar1.transform.localPosition = temp1;
        float rotY;
        rotY = 00.0f;
        Quaternion temp2;
        temp2 = poliCar1.transform.localRotation;
        temp2.y = rotY;
        poliCar1.transform.localRotation = temp2;
        
        //--------car2------
        float posiZ2;
        posiZ2 = -14.0f;
        Vector3 temp3;
        temp3 = poliCar2.transform.localPosition;
        temp3.z = posiZ2;
        poliCar2.transform.localPosition = temp3;
        float rotY2;
        rotY2 = 00.0f;
        Quaternion temp4;
        temp4 = poliCar2.transform.localRotation;
        temp4.y = rotY2;
        poliCar2.transform.localRotation = temp4;
        
        //--------car3------
        float posiZ3;
        posiZ3 = -20.0f;
        Vector3 temp5;
        temp5 = poliCar3.transform.localPosition;
        temp5.z = posiZ3;
        poliCar3.transform.localPosition = temp5;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	    if(poliCar1.transform.localPosition.z < 4){
	    float posiz = poliCar1.transform.localPosition.z + (30 * Time.deltaTime);
	    Vector3 temp = poliCar1.transform.localPosition;
	    temp.z = posiz;
	    poliCar1.transform.localPosition = temp;
	    }
	    if(poliCar2.transform.localPosition.z < 4){
	    float posiz2 = poliCar2.transform.localPosition.z + (30 * Time.deltaTime);
	    Vector3 temp2 = poliCar2.transform.localPosition;
	    temp2.z = posiz2;
	    poliCar2.transform.localPosition = temp2;
	    }
	    if(poliCar3.transform.localPosition.z < -7.5f){
	    float posiz3 = poliCar3.transform.localPosition.z + (30 * Time.deltaTime);
	    Vector3 temp3 = poliCar3.transform.localPosition;
	    temp3.z = posiz3;
	    poliCar3.transform.localPosition = temp3;
	    }
	    if(poliCar1.transform.localPosition.z > 3.8f){
	    float rotY2 = -0.25f;
	    Quaternion temprot2 = poliCar1.transform.localRotation;
	    temprot2.y = rotY2;
	    poliCar1.transform.localRotation = temprot2;
	    }
	    
	    if(poliCar2.transform.localPosition.z > 3.8f){
	    float rotY3 = 0.25f;
	    Quaternion temprot3 = poliCar2.transform.localRotation;
	    temprot3.y = rotY3;
	    poliCar2.transform.localRotation = temprot3;
	    }
	}
	
}
