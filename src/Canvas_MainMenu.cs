/*
 * Runs the main menu: on load it asks the "Ads" object to show a banner, and a click high enough
 * on screen starts a run by spawning the score, distance and countdown prefabs and destroying the
 * menu. Its button handlers play a click sound first, then load the shop, open a store search or
 * request the ranking.
 */
using System;
using UnityEngine;

[Serializable]
public class Canvas_MainMenu : MonoBehaviour
{
	public GameObject score;

	public GameObject distance;

	public GameObject countdown;

	public virtual void Start()
	{
		GameObject.Find("Ads").SendMessage("Banner_Show", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Update()
	{
		// Clicks at or below 200 pixels from the screen bottom never start a run.
		if (Input.GetMouseButtonDown(0) && Input.mousePosition.y > 200)
		{
			// Play stays off until the countdown turns it on.
			Controller.can_play = false;
			Instantiate(score);
			Instantiate(distance);
			Instantiate(countdown);
			// Once the menu is gone, its Update stops and Escape no longer quits.
			Destroy(this.gameObject);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void Shop()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		Application.LoadLevel("Shop");
	}

	public virtual void MoreGames()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		Application.OpenURL("market://search?q=Torvofen Games");
	}

	public virtual void Ranking()
	{
		GameObject.Find("Audio_Controller").SendMessage("Audio_Click", SendMessageOptions.DontRequireReceiver);
		GameObject.Find("GPGS").SendMessage("Ranking", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
