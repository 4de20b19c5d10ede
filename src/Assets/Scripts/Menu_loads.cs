using UnityEngine;

[System.Serializable]
public class Menu_loads : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	  Vector3 v = transform.position; v.z = transform.position.z - 28*Time.deltaTime; transform.position = v;
	  // The road moves 28 units/s and snaps back to 0 after passing -60, which loops roughly every
	  // 2.1 s.
	  if(transform.position.z < -60){ Vector3 p = transform.position; p.z = 0; transform.position = p; }
	}
}
