/*
 * Spawns one random vehicle from the first object_qty prefabs at this object's x and z, keeping
 * the prefab's own y. After 0.1 seconds it destroys its parent, which removes this spawner along
 * with everything else under that parent.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Vehicles_Child : MonoBehaviour
{
    public GameObject[] @object;
    public int object_qty;

    public Vehicles_Child()
    {
        object_qty = 1;
    }

    public virtual IEnumerator Start()
    {
        GameObject vehicle = UnityEngine.Object.Instantiate<GameObject>(@object[UnityEngine.Random.Range(0, object_qty)]);
        float x = transform.position.x;
        Vector3 position = vehicle.transform.position;
        position.x = x;
        vehicle.transform.position = position;
        float z = transform.position.z;
        position = vehicle.transform.position;
        position.z = z;
        vehicle.transform.position = position;
        yield return new WaitForSeconds(0.1f);
        UnityEngine.Object.Destroy(transform.parent.gameObject);
    }

    public virtual void Main()
    {
    }
}
