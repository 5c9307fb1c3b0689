/*
 * Counts the shared time down from seconds while play is on, never below zero. Every frame, paused
 * or not, it writes the time in whole seconds to this object's Text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Timer_Controller : MonoBehaviour
{
	[NonSerialized]
	public static float time;

	public float seconds;

	public Timer_Controller()
	{
		seconds = 60f;
	}

	public virtual void Start()
	{
		time = seconds;
	}

	public virtual void Update()
	{
		if (Controller.can_play)
		{
			time -= Time.deltaTime;
			if (time < 0) time = 0;
		}
		GetComponent<Text>().text = time.ToString("f0");
	}

	public virtual void Main()
	{
	}
}
