/*
 * Totals a run when the score table appears. It sums score, distance and high-speed bonus,
 * truncates the sum, saves it as "score", raises the stored "record" if the sum is higher, and
 * adds it to money, which is saved as well.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ScoreTable_Total : MonoBehaviour
{
	[NonSerialized]
	public static int total;

	[NonSerialized]
	public static int record;

	public virtual void Start()
	{
		record = PlayerPrefs.GetInt("record");
		total = 0;
		total = (int)(Score_Controller.score + Distance_Controller.distance + HighSpeed_Controller.highspeed);
		if (record < total)
		{
			record = total;
		}
		PlayerPrefs.SetInt("record", record);
		Controller.money += total;
		PlayerPrefs.SetInt("money", (int)Controller.money);
		PlayerPrefs.SetInt("score", total);
	}

	public virtual void Update()
	{
		GetComponent<Text>().text = "+" + total.ToString("f0");
	}

	public virtual void Main()
	{
	}
}
