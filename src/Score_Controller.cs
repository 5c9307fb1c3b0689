/*
 * Shows the shared static score each frame. Start zeroes it except under the
 * Canvas_ScoreTable_Next clone, so that copy keeps the finished run's value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Score_Controller : MonoBehaviour
{
	[NonSerialized]
	public static int score;

	public virtual void Start()
	{
		if (gameObject.transform.root.name != "Canvas_ScoreTable_Next(Clone)")
		{
			score = 0;
		}
	}

	public virtual void Update()
	{
		GetComponent<Text>().text = score.ToString("f0");
	}

	public virtual void Main()
	{
	}
}
