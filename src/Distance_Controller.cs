/*
 * Counts run distance: during play it adds speed times frame time divided by 8 to a shared static
 * and shows it rounded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Distance_Controller : MonoBehaviour
{
	[NonSerialized]
	public static float distance;

	public GameObject player;

	public bool shade;

	public virtual void Start()
	{
		if (gameObject.transform.root.name != "Canvas_ScoreTable_Next(Clone)")
		{
			distance = 0;
		}
	}

	public virtual void Update()
	{
		if (player == null)
		{
			player = GameObject.Find("Player");
		}
		if (Controller.can_play)
		{
			// For example, at speed 16 for one second the distance grows by 2.
			distance += player.GetComponent<Rigidbody>().velocity.magnitude * Time.deltaTime / 8f;
		}
		GetComponent<Text>().text = distance.ToString("f0");
	}

	public virtual void Main()
	{
	}
}
