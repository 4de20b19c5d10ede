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
		this.sw = System.Convert.ToInt32(Screen.width);
		this.sh = System.Convert.ToInt32(Screen.height);
	}

	public virtual void Update()
	{
		this.currentSpeed = (float) (this.currentspeedP_obj.transform.position.x * 3.6f);
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect((float) System.Convert.ToInt32(0), (float) System.Convert.ToInt32(0), (float) System.Convert.ToInt32(this.sw / 5), (float) System.Convert.ToInt32(this.sw / 10)), this.speedMeterDial);
		float num = (float) (this.currentSpeed / 240);
		float value;
		if (!(this.currentSpeed < 0))
		{
			value = Mathf.Lerp((float) System.Convert.ToInt32(0), (float) System.Convert.ToInt32(180), num);
		}
		else
		{
			value = Mathf.Lerp((float) System.Convert.ToInt32(0), (float) System.Convert.ToInt32(180), -num);
		}
		GUIUtility.RotateAroundPivot(value, new Vector2((float) System.Convert.ToInt32(this.sw / 10), (float) System.Convert.ToInt32(this.sw / 10)));
		GUI.DrawTexture(new Rect((float) System.Convert.ToInt32(0), (float) System.Convert.ToInt32(0), (float) System.Convert.ToInt32(this.sw / 5), (float) System.Convert.ToInt32(this.sw / 5)), this.speedMeterPointer);
	}

	public virtual void Main()
	{
	}

}
