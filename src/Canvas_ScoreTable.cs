/*
 * Runs the end-of-run score table. Each button handler first sends "Audio_Click" to the audio
 * object, then returns to the main menu scene with pause cleared, shows the leaderboard through
 * the GPGS object, or swaps the table for a fresh copy of the next prefab. DontRequireReceiver
 * only skips found objects that lack the method; a null from GameObject.Find makes the call throw.
 */
using System;
using UnityEngine;

[Serializable]
public class Canvas_ScoreTable : MonoBehaviour
{
	public GameObject main_menu;

	public GameObject loading;

	public GameObject show_interstitial;

	public GameObject next;

	public virtual void Start()
	{
	}

	public virtual void MainMenu()
	{
		GameObject.Find("HeyZap").SendMessage("Banner_Show", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		// This clears the flag Pause_GamePlay.Pause checks, so pausing works again in the next
		// run.
		Controller.paused = false;
		Application.LoadLevel("MainMenu");
		Destroy(this.gameObject);
	}

	public virtual void Share()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		print("share");
	}

	public virtual void Ranking()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("GPGS").SendMessage("ShowLeaderBoard", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Leaderboard()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("GPGS").SendMessage("ShowLeaderBoard", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Next()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		// If the next prefab's root is named Canvas_ScoreTable_Next, its clone's score, distance
		// and high-speed widgets skip their Start reset and keep this run's totals.
		Instantiate(next);
		Destroy(this.gameObject);
	}

	public virtual void Restart()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		Instantiate(next);
		Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
