using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class CarLevelController : MonoBehaviour
{
	public GameObject LevelP_obj;

	private int carLevel;

	public virtual void Awake()
	{
		this.carLevel = System.Convert.ToInt32(PlayerPrefs.GetInt("BuggyDrift_carLevel"));
		if ((int)this.carLevel == 0)
		{
			float num = 35f;
			Vector3 vector = this.LevelP_obj.transform.position;
			vector.x = float.Parse(num.ToString());
			this.LevelP_obj.transform.position = vector;
		}
		else
		{
			if ((int)this.carLevel == 1)
			{
				float num2 = 37f;
				Vector3 vector2 = this.LevelP_obj.transform.position;
				vector2.x = float.Parse(num2.ToString());
				this.LevelP_obj.transform.position = vector2;
			}
			else
			{
				if ((int)this.carLevel == 2)
				{
					float num3 = 39f;
					Vector3 vector3 = this.LevelP_obj.transform.position;
					vector3.x = float.Parse(num3.ToString());
					this.LevelP_obj.transform.position = vector3;
				}
				else
				{
					if ((int)this.carLevel == 3)
					{
						float num4 = 41f;
						Vector3 vector4 = this.LevelP_obj.transform.position;
						vector4.x = float.Parse(num4.ToString());
						this.LevelP_obj.transform.position = vector4;
					}
					else
					{
						if ((int)this.carLevel == 4)
						{
							float num5 = 43f;
							Vector3 vector5 = this.LevelP_obj.transform.position;
							vector5.x = float.Parse(num5.ToString());
							this.LevelP_obj.transform.position = vector5;
						}
						else
						{
							if ((int)this.carLevel == 5)
							{
								float num6 = 45f;
								Vector3 vector6 = this.LevelP_obj.transform.position;
								vector6.x = float.Parse(num6.ToString());
								this.LevelP_obj.transform.position = vector6;
							}
							else
							{
								if ((int)this.carLevel == 6)
								{
									float num7 = 47f;
									Vector3 vector7 = this.LevelP_obj.transform.position;
									vector7.x = float.Parse(num7.ToString());
									this.LevelP_obj.transform.position = vector7;
								}
								else
								{
									if ((int)this.carLevel == 7)
									{
										float num8 = 49f;
										Vector3 vector8 = this.LevelP_obj.transform.position;
										vector8.x = float.Parse(num8.ToString());
										this.LevelP_obj.transform.position = vector8;
									}
									else
									{
										if ((int)this.carLevel == 8)
										{
											float num9 = 51f;
											Vector3 vector9 = this.LevelP_obj.transform.position;
											vector9.x = float.Parse(num9.ToString());
											this.LevelP_obj.transform.position = vector9;
										}
										else
										{
											if ((int)this.carLevel == 9)
											{
												float num10 = 53f;
												Vector3 vector10 = this.LevelP_obj.transform.position;
												vector10.x = float.Parse(num10.ToString());
												this.LevelP_obj.transform.position = vector10;
											}
											else
											{
												if ((int)this.carLevel == 10)
												{
													float num11 = 55f;
													Vector3 vector11 = this.LevelP_obj.transform.position;
													vector11.x = float.Parse(num11.ToString());
													this.LevelP_obj.transform.position = vector11;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}

}
