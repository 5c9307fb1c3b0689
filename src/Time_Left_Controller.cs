/*
 * Shows a time bonus set once at Start to Timer_Controller.time times 100, so 12.5 time left shows
 * 1250.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Time_Left_Controller : MonoBehaviour
{
	[NonSerialized]
	public static float time_left;

	public virtual void Start()
	{
		time_left = Timer_Controller.time * 100;
	}

	public virtual void Update()
	{
		GetComponent<Text>().text = time_left.ToString("f0");
	}

	public virtual void Main()
	{
	}
}
