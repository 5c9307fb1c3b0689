/*
 * When a vehicle-tagged collider enters this trigger, the root of this hierarchy is sent
 * Reduce_Speed.
 */
using System;
using UnityEngine;

[Serializable]
public class Detector_Front : MonoBehaviour
{
    public Detector_Front()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "vehicle") transform.root.SendMessage("Reduce_Speed", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}
