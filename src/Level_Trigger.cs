/*
 * Builds an endless track: when an object tagged "player" enters, it spawns a random level piece
 * ahead of this trigger's parent along z.
 */
using System;
using UnityEngine;

[Serializable]
public class Level_Trigger : MonoBehaviour
{
	public GameObject[] level;

	public int level_qty;

	public float distance;

	public GameObject player;

	public Level_Trigger()
	{
		level_qty = 1;
	}

	public virtual void Start()
	{
		gameObject.transform.parent.transform.name = "level";
		player = GameObject.Find("Player");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "player")
		{
			// Integer Random.Range excludes its upper bound, so with level_qty 1 only level[0] is
			// picked, and a level_qty above the array length throws.
			GameObject newLevel = Instantiate(level[UnityEngine.Random.Range(0, level_qty)]);
			float z = this.gameObject.transform.parent.transform.position.z + distance;
			Vector3 pos = newLevel.transform.position;
			pos.z = z;
			newLevel.transform.position = pos;
			newLevel.name = "level";
		}
	}

	public virtual void Main()
	{
	}
}
