/*
 * Makes an obstacle that the player knocks away. On touching the Player tag it turns solid, gains
 * gravity, and is pushed away from the player with a random lift of 0.2 to 0.7 while spinning
 * about its right axis. It also sets PatController.objectBombON, plays a sound and destroys itself
 * three seconds later.
 */
using UnityEngine;

[System.Serializable]
public class Object : MonoBehaviour {
    private GameObject PatControllerObj;
    private int    bombON;
    private float  timer;
    public  GameObject SE_syoutotsuObj;

	// Use this for initialization
	void Start () {
	PatControllerObj = GameObject.FindWithTag("PatController");
	}
	
	// Update is called once per frame
	void Update () {
	if(bombON == 1){
	  timer += Time.deltaTime;
	  if(3 < timer){
	    Destroy(this.gameObject);
	  }
   }
	}
	
	//衝突したときの処理（上空から落ちてくる）
	void OnTriggerEnter (Collider other){
	if(other.transform.tag == "Player"){
	  transform.collider.isTrigger = false;
	  transform.rigidbody.useGravity = true;
	  
	  Vector3 diff = transform.position - other.transform.position;
	  Vector3 swingV = new Vector3 (diff.x, Random.Range (0.2f, 0.7f), diff.z);
	  //ぶつかった方向に回転トルクを掛けて飛ばす方法
	  transform.rigidbody.AddForce(swingV * 1, ForceMode.Impulse);
      transform.rigidbody.AddTorque(transform.right * 3, ForceMode.Impulse);
      
      bombON=1;
      ((PatController)PatControllerObj.GetComponent(typeof(PatController))).objectBombON = 1;
      Instantiate(SE_syoutotsuObj, transform.position, transform.rotation);
	}
	}
}
