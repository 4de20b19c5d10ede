/*
 * Bobs the object's local y up to 0.005 above and below bodyPositionY, following a sine of 30
 * times game time, each physics step.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class CarBodyVibrate : MonoBehaviour
{
	public float bodyPositionY;

	public CarBodyVibrate()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		Vector3 vector = base.transform.localPosition;
		vector.y = this.bodyPositionY + Mathf.Sin(Time.time * 30) * 0.005f;
		base.transform.localPosition = vector;
	}

	public virtual void Main()
	{
	}

}
