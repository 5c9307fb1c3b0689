/*
 * Shows the high-speed bonus. While play runs and the player has more than two turbo, it slides
 * its parent panel right to local x -141 and adds 20 points per second to the shared total.
 * Otherwise it slides the panel left while x is above -400.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HighSpeed_Controller : MonoBehaviour
{
	[NonSerialized]
	public static float highspeed;

	public bool shade;

	public virtual void Start()
	{
		if (gameObject.transform.root.name != "Canvas_ScoreTable_Next(Clone)")
		{
			highspeed = 0;
		}
	}

	public virtual void Update()
	{
		if (Controller.can_play)
		{
			if (Player.turbo_qty > 2)
			{
				// At 400 units per second the panel covers -400 to -141 in about 0.65 s, and the
				// next check snaps any overshoot back to -141.
				if (gameObject.transform.parent.transform.localPosition.x < -141)
				{
					float newX = gameObject.transform.parent.transform.localPosition.x + 400 * Time.deltaTime;
					Vector3 pos = gameObject.transform.parent.transform.localPosition;
					pos.x = newX;
					gameObject.transform.parent.transform.localPosition = pos;
				}
				if (gameObject.transform.parent.transform.localPosition.x > -141)
				{
					Vector3 pos = gameObject.transform.parent.transform.localPosition;
					pos.x = -141;
					gameObject.transform.parent.transform.localPosition = pos;
				}
				highspeed += 20 * Time.deltaTime;
			}
			else if (gameObject.transform.parent.transform.localPosition.x > -400)
			{
				float newX = gameObject.transform.parent.transform.position.x - 400 * Time.deltaTime;
				Vector3 pos = gameObject.transform.parent.transform.position;
				pos.x = newX;
				gameObject.transform.parent.transform.position = pos;
			}
		}
		GetComponent<Text>().text = highspeed.ToString("f0");
	}

	public virtual void Main()
	{
	}
}
