/*
 * Removes the tutorial overlay while a click is held more than 200 pixels above the screen bottom.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetMouseButton(0) && Input.mousePosition.y > 200)
		{
			Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
