/*
 * Places LevelP_obj along the world x axis according to the saved car level, once in Awake. Levels
 * 0 to 10 map to x = 35 + 2 × level, so each level moves the object two units further while y and
 * z are kept. Any other stored value leaves the object where the scene put it.
 */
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
		// PlayerPrefs.GetInt returns 0 when the key has never been saved, so a first run takes the
		// level 0 position.
		this.carLevel = PlayerPrefs.GetInt("BuggyDrift_carLevel");
		if (this.carLevel == 0)
		{
			// Position is a struct copy, so the x change only takes effect once the whole vector
			// is assigned back.
			Vector3 vector = this.LevelP_obj.transform.position;
			vector.x = 35f;
			this.LevelP_obj.transform.position = vector;
		}
		else
		{
			if (this.carLevel == 1)
			{
				Vector3 vector = this.LevelP_obj.transform.position;
				vector.x = 37f;
				this.LevelP_obj.transform.position = vector;
			}
			else
			{
				if (this.carLevel == 2)
				{
					Vector3 vector = this.LevelP_obj.transform.position;
					vector.x = 39f;
					this.LevelP_obj.transform.position = vector;
				}
				else
				{
					if (this.carLevel == 3)
					{
						Vector3 vector = this.LevelP_obj.transform.position;
						vector.x = 41f;
						this.LevelP_obj.transform.position = vector;
					}
					else
					{
						if (this.carLevel == 4)
						{
							Vector3 vector = this.LevelP_obj.transform.position;
							vector.x = 43f;
							this.LevelP_obj.transform.position = vector;
						}
						else
						{
							if (this.carLevel == 5)
							{
								Vector3 vector = this.LevelP_obj.transform.position;
								vector.x = 45f;
								this.LevelP_obj.transform.position = vector;
							}
							else
							{
								if (this.carLevel == 6)
								{
									Vector3 vector = this.LevelP_obj.transform.position;
									vector.x = 47f;
									this.LevelP_obj.transform.position = vector;
								}
								else
								{
									if (this.carLevel == 7)
									{
										Vector3 vector = this.LevelP_obj.transform.position;
										vector.x = 49f;
										this.LevelP_obj.transform.position = vector;
									}
									else
									{
										if (this.carLevel == 8)
										{
											Vector3 vector = this.LevelP_obj.transform.position;
											vector.x = 51f;
											this.LevelP_obj.transform.position = vector;
										}
										else
										{
											if (this.carLevel == 9)
											{
												Vector3 vector = this.LevelP_obj.transform.position;
												vector.x = 53f;
												this.LevelP_obj.transform.position = vector;
											}
											else
											{
												// Example: a saved level of 10 gives 35 + 2 × 10 =
												// 55; 11 or a negative value matches no branch and
												// nothing moves.
												if (this.carLevel == 10)
												{
													Vector3 vector = this.LevelP_obj.transform.position;
													vector.x = 55f;
													this.LevelP_obj.transform.position = vector;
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
