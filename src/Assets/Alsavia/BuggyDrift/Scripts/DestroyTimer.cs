/*
 * Adds up frame time and destroys its own game object once more than desTime seconds, three by
 * default, have passed.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class DestroyTimer : MonoBehaviour
{
	private float timer;

	public float desTime;

	public DestroyTimer()
	{
		this.desTime = 3;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		this.timer += Time.deltaTime;
		if (!(this.timer <= this.desTime))
		{
			Destroy(base.gameObject);
		}
	}

	public virtual void Main()
	{
	}

}
