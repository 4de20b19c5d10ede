/*
 * Dresses the car for the saved level at Start: it destroys all but at most one of three part
 * objects and picks the body texture from carTexture. Both choices are made independently from the
 * same PlayerPrefs value. Setting mainTexture changes the assigned Material object itself, so
 * every renderer sharing it shows the new texture.
 */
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
		this.carLevel = PlayerPrefs.GetInt("BuggyDrift_carLevel");
		// Below 2 (including the default 0 and negatives) all three parts are destroyed; 2–3 keeps
		// carPulas01, 4–6 keeps carPulas02, and 7 or above keeps carPulas03.
		if (this.carLevel < 2)
		{
			Destroy(this.carPulas01);
			Destroy(this.carPulas02);
			Destroy(this.carPulas03);
		}
		else
		{
			if (2 <= this.carLevel && this.carLevel < 4)
			{
				Destroy(this.carPulas02);
				Destroy(this.carPulas03);
			}
			else
			{
				if (4 <= this.carLevel && this.carLevel < 7)
				{
					Destroy(this.carPulas01);
					Destroy(this.carPulas03);
				}
				else
				{
					if (7 <= this.carLevel)
					{
						Destroy(this.carPulas01);
						Destroy(this.carPulas02);
					}
				}
			}
		}
		// Texture index by level: 0→0, 1–2→1, 3–4→2, 5→3, 6–7→4, 8→5, 9→6, 10→7, so carTexture
		// needs at least eight entries for level 10; other levels keep the material's current
		// texture.
		if (this.carLevel == 0)
		{
			this.carMaterial.mainTexture = this.carTexture[0];
		}
		else
		{
			if (this.carLevel == 1)
			{
				this.carMaterial.mainTexture = this.carTexture[1];
			}
			else
			{
				if (this.carLevel == 2)
				{
					this.carMaterial.mainTexture = this.carTexture[1];
				}
				else
				{
					if (this.carLevel == 3)
					{
						this.carMaterial.mainTexture = this.carTexture[2];
					}
					else
					{
						if (this.carLevel == 4)
						{
							this.carMaterial.mainTexture = this.carTexture[2];
						}
						else
						{
							if (this.carLevel == 5)
							{
								this.carMaterial.mainTexture = this.carTexture[3];
							}
							else
							{
								if (this.carLevel == 6)
								{
									this.carMaterial.mainTexture = this.carTexture[4];
								}
								else
								{
									if (this.carLevel == 7)
									{
										this.carMaterial.mainTexture = this.carTexture[4];
									}
									else
									{
										if (this.carLevel == 8)
										{
											this.carMaterial.mainTexture = this.carTexture[5];
										}
										else
										{
											if (this.carLevel == 9)
											{
												this.carMaterial.mainTexture = this.carTexture[6];
											}
											else
											{
												if (this.carLevel == 10)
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
