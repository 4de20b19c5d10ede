/*
 * In Start, gives kanbanObj a random kanMatXs material and, when kanSceneNum is 0, lowers this
 * object by 3 in local y.
 */
using UnityEngine;

[System.Serializable]
public class kanban : MonoBehaviour
{
    public GameObject kanbanObj;
    public Material[] kanMatXs;
    public int kanSceneNum;
	// Use this for initialization
	public virtual void  Start (){
	    kanbanObj.transform.renderer.material = kanMatXs[Random.Range(0, kanMatXs.Length)];
	    if(kanSceneNum == 0){
	        Vector3 temp5;
	        temp5 = transform.localPosition;
	        temp5.y = temp5.y - 3;
	        transform.localPosition = temp5;
	    }
	}
	
	// Update is called once per frame
	public virtual void  Update (){
    	
	}
	
}
