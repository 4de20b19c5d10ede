/*
 * Each frame, reads speed as 3.6 times the x position of currentspeedP_obj, then draws a dial with
 * a rotating pointer in the top-left corner.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class SpeedMeterController : MonoBehaviour
{
	public GameObject currentspeedP_obj;

	public Texture2D speedMeterDial;

	public Texture2D speedMeterPointer;

	public float currentSpeed;

	private int sw;

	private int sh;

	public virtual void Start()
	{
		this.sw = Screen.width;
		this.sh = Screen.height;
	}

	public virtual void Update()
	{
		this.currentSpeed = this.currentspeedP_obj.transform.position.x * 3.6f;
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, this.sw / 5, this.sw / 10), this.speedMeterDial);
		// Lerp clamps its factor to [0, 1], so a speed of 120 gives 90 degrees, 240 or more gives
		// 180, and negative speeds use their magnitude.
		float ratio = this.currentSpeed / 240;
		float angle;
		if (!(this.currentSpeed < 0))
		{
			angle = Mathf.Lerp(0, 180, ratio);
		}
		else
		{
			angle = Mathf.Lerp(0, 180, -ratio);
		}
		GUIUtility.RotateAroundPivot(angle, new Vector2(this.sw / 10, this.sw / 10));
		GUI.DrawTexture(new Rect(0, 0, this.sw / 5, this.sw / 5), this.speedMeterPointer);
	}

	public virtual void Main()
	{
	}

}
