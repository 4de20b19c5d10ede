/*
 * Moves the car each physics step from numbers carried in other objects' x positions: vP picks
 * throttle (1), brake then reverse (-1) or coasting, LevelP sets the top speed, hP steers, and the
 * resulting speed is written to currentspeedP.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class CarDriver : MonoBehaviour
{
	public GameObject hP_obj;

	public GameObject vP_obj;

	public GameObject LevelP_obj;

	public GameObject currentspeedP_obj;

	private float speed;

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		float x = this.vP_obj.transform.position.x;
		if (x == 1)
		{
			this.speed = Mathf.MoveTowards(this.speed, this.LevelP_obj.transform.position.x, 10f * Time.deltaTime);
		}
		else
		{
			if (x == -1)
			{
				if (!(this.speed <= 0))
				{
					this.speed = Mathf.MoveTowards(this.speed, 0, 20f * Time.deltaTime);
				}
				else
				{
					this.speed = Mathf.MoveTowards(this.speed, -5f, 3f * Time.deltaTime);
				}
			}
			else
			{
				this.speed = Mathf.MoveTowards(this.speed, 0, 2f * Time.deltaTime);
			}
		}
		if (this.speed != 0)
		{
			// Steering is scaled by the sign of speed, so in reverse a left input turns the nose
			// right; at zero speed there is no turn.
			base.transform.Rotate(0, this.hP_obj.transform.position.x * 60f * Time.deltaTime * Mathf.Sign(this.speed), 0);
		}
		base.transform.position = base.transform.position + base.transform.forward * (this.speed * Time.deltaTime);
		Vector3 vector = this.currentspeedP_obj.transform.position;
		vector.x = this.speed;
		this.currentspeedP_obj.transform.position = vector;
	}

	public virtual void Main()
	{
	}

}
