/*
 * Awards a small score once. The first time the player enters this trigger, it is sent
 * Score_Small, and score_sent then blocks any later entries for the lifetime of this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Detector_Sides : MonoBehaviour
{
    public bool score_sent;

    public Detector_Sides()
    {
    }

    public virtual void Start()
    {
        score_sent = false;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "player" && !score_sent)
        {
            score_sent = true;
            other.SendMessage("Score_Small", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}
