/*
 * Spawns road blocks ahead of the player. The spawner moves forward at 200 units per second until
 * it is 300 units past the player, then holds there. Each time the player's z passes the next
 * threshold, it jumps to one of four lane x positions and instantiates a random prefab at its own
 * x and z. The Start coroutine widens the pool of candidate prefabs every ten seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RoadBlock_Creator : MonoBehaviour
{
    public GameObject player;
    public GameObject[] @object;
    public int object_qty;
    public bool created;
    public float distance_actual;
    float distance_to_create;
    public float speed;
    public float position_01;
    public float position_02;
    public float position_03;
    public float position_04;

    public RoadBlock_Creator()
    {
        object_qty = 1;
        // This is the first threshold, so no block appears until the player's z passes 80.
        distance_to_create = 80f;
    }

    public virtual IEnumerator Start()
    {
        distance_actual = 250f;
        // The pool grows from 4 to 12 prefabs over forty seconds, so @object needs at least 12
        // entries by the last step.
        object_qty = 4;
        yield return new WaitForSeconds(10f);
        object_qty = 6;
        yield return new WaitForSeconds(10f);
        object_qty = 8;
        yield return new WaitForSeconds(10f);
        object_qty = 10;
        yield return new WaitForSeconds(10f);
        object_qty = 12;
    }

    public virtual void Update()
    {
        if (player == null) player = GameObject.Find("Player");
        // When the spawner sits exactly at player z + 300, neither test matches, and the previous
        // speed is kept.
        if (!(transform.position.z >= player.transform.position.z + 300)) speed = 200;
        if (!(transform.position.z <= player.transform.position.z + 300)) speed = 0;
        transform.Translate(0f, 0f, speed * Time.deltaTime);
        distance_actual = player.transform.position.z;
        if (!(distance_actual <= distance_to_create))
        {
            // Range(120, 120) always returns 120, so blocks come every 120 units of player travel;
            // for example, after z = 85 the next block is due past 205.
            distance_to_create = distance_actual + UnityEngine.Random.Range(120f, 120f);
            Create();
        }
    }

    public virtual void Create()
    {
        // Integer Range(1, 5) returns 1 to 4, one value for each position field.
        int lane = UnityEngine.Random.Range(1, 5);
        Vector3 position;
        if (lane == 1)
        {
            position = transform.position;
            position.x = position_01;
            transform.position = position;
        }

        if (lane == 2)
        {
            position = transform.position;
            position.x = position_02;
            transform.position = position;
        }

        if (lane == 3)
        {
            position = transform.position;
            position.x = position_03;
            transform.position = position;
        }

        if (lane == 4)
        {
            position = transform.position;
            position.x = position_04;
            transform.position = position;
        }

        // The block takes the spawner's x and z but keeps its prefab's own y.
        GameObject block = UnityEngine.Object.Instantiate<GameObject>(@object[UnityEngine.Random.Range(0, object_qty)]);
        Vector3 blockPosition = block.transform.position;
        blockPosition.x = transform.position.x;
        block.transform.position = blockPosition;
        blockPosition = block.transform.position;
        blockPosition.z = transform.position.z;
        block.transform.position = blockPosition;
    }

    public virtual void Main()
    {
    }
}
