/*
 * During play, slides this object down at 300 units per second until its local y reaches 348, then
 * clamps it there, the same motion as the position label.
 */
using System;
using UnityEngine;

[Serializable]
public class Progress_Bar : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Controller.can_play)
		{
			if (transform.localPosition.y > 348)
			{
				float newY = transform.localPosition.y - 300 * Time.deltaTime;
				Vector3 pos = transform.localPosition;
				pos.y = newY;
				transform.localPosition = pos;
			}
			if (transform.localPosition.y < 348)
			{
				Vector3 pos = transform.localPosition;
				pos.y = 348;
				transform.localPosition = pos;
			}
		}
	}

	public virtual void Main()
	{
	}
}
