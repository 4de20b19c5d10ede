/*
 * Manages a road segment while the player is on it. While the player stays in its trigger, it
 * registers itself as GameController.NowLoadObj, arms its OutObj and spawns one child copy. It
 * sets RoadController.LoadON and destroys itself once the player leaves with backGardOut set, or
 * once the OutObj reports the player.
 */
using UnityEngine;

//画面外に抜けたときのコントローラー
//道床にコライダーを付ける

[System.Serializable]
public class LoadOff : MonoBehaviour {
    private int    u;
    private GameObject RoadControllerObj;
    private GameObject GameControllerObj;
    public  int        stayOn;
    public  int        backGardOut;
    public  GameObject DamyBackRoadObj;
    private int        backON;
    public  GameObject outObj;

	// Use this for initialization
	void Start () {
		RoadControllerObj = GameObject.FindWithTag("RoadController");
		GameControllerObj = GameObject.FindWithTag("GameController");
	}
	
	// Update is called once per frame
	void Update () {
	// OutObj sets objOut only after LoadStayOn is set, so this second path needs the player to
	// have stayed on this segment first.
	if(u == 1 ||
	   (stayOn == 1 && ((OutObj)outObj.GetComponent(typeof(OutObj))).objOut == 1)
	  ){
	  //道路消尽
	  ((RoadController)RoadControllerObj.GetComponent(typeof(RoadController))).LoadON = 1;
	  Destroy(this.gameObject);
	  }
	}
	
	//ゲームコントローラにNowLoadObjを渡す
	void OnTriggerStay (Collider other){
	if(other.transform.tag == "Player"){
	  stayOn = 1;
	  ((OutObj)outObj.GetComponent(typeof(OutObj))).LoadStayOn = 1;
	  ((GameController)GameControllerObj.GetComponent(typeof(GameController))).NowLoadObj = this.transform.gameObject;
	  
	  // backON limits the copy to one per segment, and the copy takes this segment's "jimen"
	  // material.
	  if(backON == 0){
	    GameObject backLoad = (GameObject)Instantiate(DamyBackRoadObj, transform.position, transform.rotation);
	    backLoad.transform.parent = transform;
	    backLoad.transform.FindChild("jimen").gameObject.transform.renderer.material = transform.FindChild("jimen").gameObject.transform.renderer.material;
	    backON = 1;
	  }
	}
	}
	
	void OnTriggerExit (Collider other){
	if(backGardOut == 1 && other.transform.tag == "Player"){
	  u = 1;
	  }
	}

}
