/*
 * Escape or a call to Pause stops time, sets paused, clears can_play and spawns the pause prefab,
 * only once per pause.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause_GamePlay : MonoBehaviour
{
	public GameObject pause;

	public virtual void Pause()
	{
		if (!Controller.paused && Controller.can_play)
		{
			Time.timeScale = 0f;
			Controller.paused = true;
			Controller.can_play = false;
			Instantiate(pause);
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Pause();
		}
	}

	public virtual void Main()
	{
	}
}
