/*
 * Gives a display car the same motion as Menu_car but without tire spin or a texture change. The
 * body bobs 0.01 around its start height, and the car swings along X by Lo at rate Sp.
 */
using UnityEngine;

[System.Serializable]
public class Menu_carPoli : MonoBehaviour {

	public GameObject carBody;
    private float bodyPositionY;
    private float startPosX;
    public  float Sp,Lo;

	// Use this for initialization
	void Start () {
	bodyPositionY = carBody.transform.localPosition.y;
	startPosX = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
	//carのぼしゅする
	  Vector3 v = carBody.transform.localPosition; v.y = bodyPositionY + Mathf.Sin(Time.time * 30) * 0.010f; carBody.transform.localPosition = v;
	  Vector3 p = transform.position; p.x = startPosX + Mathf.Sin(Time.time * Sp) * Lo; transform.position = p;
	}
}
