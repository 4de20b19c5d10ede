using UnityEngine;

[System.Serializable]
public class OutObj : MonoBehaviour {
	public int objOut;
	public int LoadStayOn;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerStay (Collider other){
	  // objOut latches only after LoadOff has set LoadStayOn, meaning the player first stood on
	  // the linked road piece.
	  if(LoadStayOn == 1 && other.transform.tag == "Player"){
	    objOut = 1;
	  }
	}
}
