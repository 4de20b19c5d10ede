using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class CarPulasController : MonoBehaviour
{
	private int carLevel;

	public Material carMaterial;

	public Texture[] carTexture;

	public GameObject carPulas01;

	public GameObject carPulas02;

	public GameObject carPulas03;

	public virtual void Start()
	{
		this.carLevel = System.Convert.ToInt32(PlayerPrefs.GetInt("BuggyDrift_carLevel"));
		if ((int)this.carLevel < 2)
		{
			Destroy(this.carPulas01);
			Destroy(this.carPulas02);
			Destroy(this.carPulas03);
		}
		else
		{
			if (2 <= (int)this.carLevel && (int)this.carLevel < 4)
			{
				Destroy(this.carPulas02);
				Destroy(this.carPulas03);
			}
			else
			{
				if (4 <= (int)this.carLevel && (int)this.carLevel < 7)
				{
					Destroy(this.carPulas01);
					Destroy(this.carPulas03);
				}
				else
				{
					if (7 <= (int)this.carLevel)
					{
						Destroy(this.carPulas01);
						Destroy(this.carPulas02);
					}
				}
			}
		}
		if ((int)this.carLevel == 0)
		{
			this.carMaterial.mainTexture = this.carTexture[0];
		}
		else
		{
			if ((int)this.carLevel == 1)
			{
				this.carMaterial.mainTexture = this.carTexture[1];
			}
			else
			{
				if ((int)this.carLevel == 2)
				{
					this.carMaterial.mainTexture = this.carTexture[1];
				}
				else
				{
					if ((int)this.carLevel == 3)
					{
						this.carMaterial.mainTexture = this.carTexture[2];
					}
					else
					{
						if ((int)this.carLevel == 4)
						{
							this.carMaterial.mainTexture = this.carTexture[2];
						}
						else
						{
							if ((int)this.carLevel == 5)
							{
								this.carMaterial.mainTexture = this.carTexture[3];
							}
							else
							{
								if ((int)this.carLevel == 6)
								{
									this.carMaterial.mainTexture = this.carTexture[4];
								}
								else
								{
									if ((int)this.carLevel == 7)
									{
										this.carMaterial.mainTexture = this.carTexture[4];
									}
									else
									{
										if ((int)this.carLevel == 8)
										{
											this.carMaterial.mainTexture = this.carTexture[5];
										}
										else
										{
											if ((int)this.carLevel == 9)
											{
												this.carMaterial.mainTexture = this.carTexture[6];
											}
											else
											{
												if ((int)this.carLevel == 10)
												{
													this.carMaterial.mainTexture = this.carTexture[7];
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
