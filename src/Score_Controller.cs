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
		int num = 0;
		// As with distance, the next score table keeps the carried-over score instead of zeroing
		// it.
		if (gameObject.transform.root.name != "Canvas_ScoreTable_Next(Clone)")
		{
			score = num;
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
