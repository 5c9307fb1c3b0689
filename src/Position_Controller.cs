/*
 * Shows the race position. On Awake the shared position starts at 10 plus twice Controller.level,
 * and each frame the label shows it with an ordinal suffix. During play the label slides down to
 * local y 348 and stays there.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Position_Controller : MonoBehaviour
{
	[NonSerialized]
	public static int position = 1;

	public int variation;

	public Position_Controller()
	{
		variation = 2;
	}

	public virtual void Awake()
	{
		variation = Controller.level * 2;
		// With level 3, variation is 6 and the run starts in 16th.
		position = 10 + variation;
	}

	public virtual void Update()
	{
		if (position == 1)
		{
			GetComponent<Text>().text = position + "st";
		}
		if (position == 2)
		{
			GetComponent<Text>().text = position + "nd";
		}
		if (position >= 3)
		{
			GetComponent<Text>().text = position + "th";
		}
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
