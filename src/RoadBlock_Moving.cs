/*
 * Slides obj sideways in local space, between x_left and x_right, at 0.2 units per second. Start
 * picks a random direction and a random starting x within that band. Update reverses the direction
 * once obj passes either bound.
 */
using System;
using UnityEngine;

[Serializable]
public class RoadBlock_Moving : MonoBehaviour
{
    public bool right;
    public float x_left;
    public float x_right;
    public GameObject obj;

    public RoadBlock_Moving()
    {
        right = true;
    }

    public virtual void Start()
    {
        Vector3 position;
        // Range(1, 3) returns 1 or 2, so each direction has even odds, and both branches place x
        // the same way.
        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            right = true;
            float x = UnityEngine.Random.Range(x_left, x_right);
            position = obj.transform.localPosition;
            position.x = x;
            obj.transform.localPosition = position;
        }
        else
        {
            right = false;
            float x = UnityEngine.Random.Range(x_left, x_right);
            position = obj.transform.localPosition;
            position.x = x;
            obj.transform.localPosition = position;
        }
    }

    public virtual void Update()
    {
        Vector3 position;
        if (right)
        {
            float x = obj.transform.localPosition.x + 0.2f * Time.deltaTime;
            position = obj.transform.localPosition;
            position.x = x;
            obj.transform.localPosition = position;
        }

        if (!right)
        {
            float x = obj.transform.localPosition.x - 0.2f * Time.deltaTime;
            position = obj.transform.localPosition;
            position.x = x;
            obj.transform.localPosition = position;
        }

        // Reversal is checked after the move, so obj can pass a bound by up to one frame's step
        // before it heads back.
        if (right) if (!(obj.transform.localPosition.x <= x_right)) right = false;
        if (!right) if (!(obj.transform.localPosition.x >= x_left)) right = true;
    }

    public virtual void Main()
    {
    }
}
