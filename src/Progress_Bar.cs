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
		bool playing = true;
		if (Controller.can_play == playing)
		{
			// The bar drops into view at 300 units/s while play is active.
			if (transform.localPosition.y > 348)
			{
				float newY = transform.localPosition.y - 300 * Time.deltaTime;
				Vector3 pos = transform.localPosition;
				float y = newY;
				pos.y = y;
				Vector3 newPos = pos;
				transform.localPosition = newPos;
			}
			// Snapping to 348 removes the overshoot left by the last frame's step.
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
