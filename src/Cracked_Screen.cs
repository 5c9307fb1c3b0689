/*
 * Places this object at a random local position and tilt when it spawns.
 */
using System;
using UnityEngine;

[Serializable]
public class Cracked_Screen : MonoBehaviour
{
    public Cracked_Screen()
    {
    }

    public virtual void Start()
    {
        // Integer Range excludes its maximum, so x runs from -141 to 77, while the float range for
        // y includes both ends.
        int x = UnityEngine.Random.Range(-141, 78);
        Vector3 position = transform.localPosition;
        position.x = x;
        transform.localPosition = position;
        float y = UnityEngine.Random.Range(-225f, 9.3f);
        position = transform.localPosition;
        position.y = y;
        transform.localPosition = position;
        // The integer, from 0 to 224, is stored directly in the quaternion's raw z component.
        int z = UnityEngine.Random.Range(0, 225);
        Quaternion rotation = transform.localRotation;
        rotation.z = z;
        transform.localRotation = rotation;
    }

    public virtual void Main()
    {
    }
}
