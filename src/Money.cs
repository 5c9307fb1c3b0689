/*
 * Writes the shared Controller.money, rounded to a whole number, into this Text every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Money : MonoBehaviour
{
	public virtual void Update()
	{
		GetComponent<Text>().text = Controller.money.ToString("f0");
	}

	public virtual void Main()
	{
	}
}
