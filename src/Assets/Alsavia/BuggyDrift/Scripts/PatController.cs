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
		this.sw = System.Convert.ToInt32(Screen.width);
		this.sh = System.Convert.ToInt32(Screen.height);
	}

	public virtual void FixedUpdate()
	{
		this.TouchPosition();
		if ((int)this.Lp == 1 && !(this.h <= -1))
		{
			this.h -= 0.07f;
		}
		else
		{
			if ((int)this.Lp == 1 && !(this.h > -1))
			{
				this.h = -1f;
			}
			else
			{
				if ((int)this.Rp == 1 && !(this.h >= 1))
				{
					this.h += 0.07f;
				}
				else
				{
					if ((int)this.Rp == 1 && !(this.h < 1))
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
		float num = (float) this.h;
		Vector3 vector = this.hP_obj.transform.position;
		vector.x = float.Parse(num.ToString());
		this.hP_obj.transform.position = vector;
		if ((int)this.Sp == 1)
		{
			float num2 = 1f;
			Vector3 vector2 = this.vP_obj.transform.position;
			vector2.x = float.Parse(num2.ToString());
			this.vP_obj.transform.position = vector2;
		}
		else
		{
			if ((int)this.Bp == 1)
			{
				float num3 = -1f;
				Vector3 vector3 = this.vP_obj.transform.position;
				vector3.x = float.Parse(num3.ToString());
				this.vP_obj.transform.position = vector3;
			}
			else
			{
				float num4 = 0;
				Vector3 vector4 = this.vP_obj.transform.position;
				vector4.x = float.Parse(num4.ToString());
				this.vP_obj.transform.position = vector4;
			}
		}
		if ((int)this.objectBombON == 1)
		{
			this.breakTimer += Time.deltaTime;
			float num5 = -1f;
			Vector3 vector5 = this.vP_obj.transform.position;
			vector5.x = float.Parse(num5.ToString());
			this.vP_obj.transform.position = vector5;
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
			for (int i = 0; (float) i < Input.touchCount; i++)
			{
				if ((float) Input.touchCount > 0 && !(Input.GetTouch(i).position.x >= (float) (this.sw / 6)) && !(Input.GetTouch(i).position.y >= (float) (this.sh / 4)))
				{
					this.Lp = 1;
				}
				if ((float) Input.touchCount > 0 && !(Input.GetTouch(i).position.x <= (float) (this.sw / 6)) && !(Input.GetTouch(i).position.x >= (float) (this.sw * 2 / 6)) && !(Input.GetTouch(i).position.y >= (float) (this.sh / 4)))
				{
					this.Rp = 1;
				}
				if ((float) Input.touchCount > 0 && !(Input.GetTouch(i).position.x <= (float) (this.sw * 5 / 6)) && !(Input.GetTouch(i).position.y >= (float) (this.sh / 4)))
				{
					this.Sp = 1;
				}
				if ((float) Input.touchCount > 0 && !(Input.GetTouch(i).position.x <= (float) (this.sw * 4 / 6)) && !(Input.GetTouch(i).position.x >= (float) (this.sw * 5 / 6)) && !(Input.GetTouch(i).position.y >= (float) (this.sh / 4)))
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
