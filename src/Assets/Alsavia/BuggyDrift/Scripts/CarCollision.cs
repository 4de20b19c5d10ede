/*
 * Links the car's physics contacts to game state. Each frame it copies currentSpeed from the
 * SpeedMeterController, and on contact it updates fields on the GameController. Entering a trigger
 * named Coin adds one to totalCoin.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class CarCollision : MonoBehaviour
{
	public GameObject GameControllerObj;

	public GameObject SpeedMeterControllerObj;

	private float carSpeed;

	public CarCollision()
	{
		this.carSpeed = 0;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		this.carSpeed = ((SpeedMeterController) this.SpeedMeterControllerObj.GetComponent(typeof(SpeedMeterController))).currentSpeed;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// A hit on an object named gard only counts when carSpeed is above 40; at exactly 40 or
		// below, gardTouch is left unchanged.
		if (collision.gameObject.name == "gard" && !(this.carSpeed <= 40))
		{
			((GameController) this.GameControllerObj.GetComponent(typeof(GameController))).gardTouch = 1;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "Coin")
		{
			((GameController) this.GameControllerObj.GetComponent(typeof(GameController))).totalCoin = ((GameController) this.GameControllerObj.GetComponent(typeof(GameController))).totalCoin + 1;
		}
	}

	public virtual void Main()
	{
	}

}
