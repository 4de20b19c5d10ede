/*
 * Animates a display car. The body bobs 0.01 around its starting height, and the four tires spin
 * at 700 degrees per second about X. The whole car sways along X by Lo around its start, at a rate
 * set by Sp.
 */
using UnityEngine;

[System.Serializable]
public class Menu_car : MonoBehaviour {

	public GameObject carBody;
    private float bodyPositionY;
    	
    public GameObject tireFR, tireFL, tireRR, tireRL;
    
    private float startPosX;
    public  float Sp,Lo;

    public Material carMaterial;
    public Texture carTexture;

	// Use this for initialization
	void Start () {
	// The starting positions are stored so that both sine offsets stay centred on them.
	bodyPositionY = carBody.transform.localPosition.y;
	startPosX = transform.position.x;
	
	carMaterial.mainTexture = carTexture;
	}
	
	// Update is called once per frame
	void Update () {
	//carのぼしゅする
	  Vector3 v = carBody.transform.localPosition; v.y = bodyPositionY + Mathf.Sin(Time.time * 30) * 0.010f; carBody.transform.localPosition = v;
	  tireFR.transform.Rotate(700*Time.deltaTime, 0, 0);
	  tireFL.transform.Rotate(700*Time.deltaTime, 0, 0);
	  tireRR.transform.Rotate(700*Time.deltaTime, 0, 0);
	  tireRL.transform.Rotate(700*Time.deltaTime, 0, 0);
	  Vector3 p = transform.position; p.x = startPosX + Mathf.Sin(Time.time * Sp) * Lo; transform.position = p;
	}
}
