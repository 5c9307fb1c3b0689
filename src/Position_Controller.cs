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
		// Starting place is 10 plus twice the level, so level 3 starts in 16th.
		variation = Controller.level * 2;
		position = 10 + variation;
	}

	public virtual void Update()
	{
		bool playing = true;
		// Every position of 3 or more gets "th", so 21, 22 and 23 read "21th", "22th" and "23th";
		// values below 1 show no text update.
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
		if (Controller.can_play == playing)
		{
			// Same slide-in as the progress bar: down at 300 units/s, then clamped to y = 348.
			if (transform.localPosition.y > 348)
			{
				float newY = transform.localPosition.y - 300 * Time.deltaTime;
				Vector3 pos = transform.localPosition;
				float y = newY;
				pos.y = y;
				Vector3 newPos = pos;
				transform.localPosition = newPos;
			}
			if (transform.localPosition.y < 348)
			{
				int ymin = 348;
				Vector3 pos = transform.localPosition;
				float y = ymin;
				pos.y = y;
				Vector3 newPos = pos;
				transform.localPosition = newPos;
			}
		}
	}

	public virtual void Main()
	{
	}
}
