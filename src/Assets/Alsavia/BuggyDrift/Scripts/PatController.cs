/*
 * Turns player input into two axis values, each published as the world x of a marker object:
 * hP_obj carries a steering value in [-1, 1] and vP_obj carries 1, -1 or 0. Every physics step,
 * TouchPosition refreshes four press flags, from bottom-edge touch zones on Android or from the
 * arrow, z and x keys elsewhere, and FixedUpdate turns them into positions. While objectBombON is
 * 1, the vP_obj value is forced to -1 for 1.5 seconds before the flag clears itself.
 */
using System;
using UnityScript.Lang;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class PatController : MonoBehaviour
{
	public GameObject hP_obj;

	public GameObject vP_obj;

	private int Rp;

	private int Lp;

	private int Sp;

	private int Bp;

	private float h;

	private int sw;

	private int sh;

	public int objectBombON;

	private float breakTimer;

	public PatController()
	{
		this.objectBombON = 0;
	}

	public virtual void Start()
	{
		this.sw = Screen.width;
		this.sh = Screen.height;
	}

	public virtual void FixedUpdate()
	{
		this.TouchPosition();
		// Steering ramps 0.07 per step toward the pressed side, with left winning over right; from
		// centre it reaches full lock in about 15 steps and is then clamped to ±1. With neither
		// pressed it snaps back to 0.
		if (this.Lp == 1 && !(this.h <= -1))
		{
			this.h -= 0.07f;
		}
		else
		{
			if (this.Lp == 1 && !(this.h > -1))
			{
				this.h = -1f;
			}
			else
			{
				if (this.Rp == 1 && !(this.h >= 1))
				{
					this.h += 0.07f;
				}
				else
				{
					if (this.Rp == 1 && !(this.h < 1))
					{
						this.h = 1f;
					}
					else
					{
						this.h = 0;
					}
				}
			}
		}
		Vector3 hP = this.hP_obj.transform.position;
		hP.x = this.h;
		this.hP_obj.transform.position = hP;
		// Sp takes priority over Bp when both are set.
		if (this.Sp == 1)
		{
			Vector3 vP = this.vP_obj.transform.position;
			vP.x = 1f;
			this.vP_obj.transform.position = vP;
		}
		else
		{
			if (this.Bp == 1)
			{
				Vector3 vP = this.vP_obj.transform.position;
				vP.x = -1f;
				this.vP_obj.transform.position = vP;
			}
			else
			{
				Vector3 vP = this.vP_obj.transform.position;
				vP.x = 0;
				this.vP_obj.transform.position = vP;
			}
		}
		if (this.objectBombON == 1)
		{
			this.breakTimer += Time.deltaTime;
			Vector3 vP = this.vP_obj.transform.position;
			vP.x = -1f;
			this.vP_obj.transform.position = vP;
			if (!(this.breakTimer <= 1.5f))
			{
				this.objectBombON = 0;
				this.breakTimer = 0;
			}
		}
	}

	public virtual void TouchPosition()
	{
		if (SystemInfo.operatingSystem.Contains("Android"))
		{
			this.Lp = 0;
			this.Rp = 0;
			this.Sp = 0;
			this.Bp = 0;
			for (int i = 0; i < Input.touchCount; i++)
			{
				// Zones use integer screen sixths within the bottom quarter. For example, with sw
				// = 1200 the Lp zone is x < 200, Rp 200–400, Bp 800–1000 and Sp above 1000; a
				// touch exactly on a boundary sets nothing.
				if (Input.touchCount > 0 && !(Input.GetTouch(i).position.x >= this.sw / 6) && !(Input.GetTouch(i).position.y >= this.sh / 4))
				{
					this.Lp = 1;
				}
				if (Input.touchCount > 0 && !(Input.GetTouch(i).position.x <= this.sw / 6) && !(Input.GetTouch(i).position.x >= this.sw * 2 / 6) && !(Input.GetTouch(i).position.y >= this.sh / 4))
				{
					this.Rp = 1;
				}
				if (Input.touchCount > 0 && !(Input.GetTouch(i).position.x <= this.sw * 5 / 6) && !(Input.GetTouch(i).position.y >= this.sh / 4))
				{
					this.Sp = 1;
				}
				if (Input.touchCount > 0 && !(Input.GetTouch(i).position.x <= this.sw * 4 / 6) && !(Input.GetTouch(i).position.x >= this.sw * 5 / 6) && !(Input.GetTouch(i).position.y >= this.sh / 4))
				{
					this.Bp = 1;
				}
			}
		}
		else
		{
			if (Input.GetKey("right"))
			{
				this.Rp = 1;
			}
			else
			{
				this.Rp = 0;
			}
			if (Input.GetKey("left"))
			{
				this.Lp = 1;
			}
			else
			{
				this.Lp = 0;
			}
			if (Input.GetKey("z"))
			{
				this.Sp = 1;
			}
			else
			{
				this.Sp = 0;
			}
			if (Input.GetKey("x"))
			{
				this.Bp = 1;
			}
			else
			{
				this.Bp = 0;
			}
		}
	}

	public virtual void Main()
	{
	}

}
