/*
 * While a player-tagged collider stays inside this trigger, it is sent Crash on every physics step
 * of overlap.
 */
using System;
using UnityEngine;

[Serializable]
public class Detector_Back : MonoBehaviour
{
    public Detector_Back()
    {
    }

    public virtual void OnTriggerStay(Collider other)
    {
        if (other.transform.tag == "player") other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}
