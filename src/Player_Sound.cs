/*
 * Sets this object's audio pitch from the parent CharacterController's speed; for example, 100
 * units per second gives a pitch of 1.4.
 */
using System;
using UnityEngine;

[Serializable]
public class Player_Sound : MonoBehaviour
{
    public float speed;

    public Player_Sound()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        speed = transform.parent.GetComponent<CharacterController>().velocity.magnitude;
        GetComponent<AudioSource>().pitch = speed * 0.014f;
    }

    public virtual void Main()
    {
    }
}
