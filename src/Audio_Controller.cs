/*
 * Plays the click and money clips as one-shot sounds through the AudioSource on the same object,
 * which the scene must add beside it.
 */
using System;
using UnityEngine;

[Serializable]
public class Audio_Controller : MonoBehaviour
{
    public AudioClip click;
    public AudioClip money;

    public Audio_Controller()
    {
    }

    public virtual void Audio_Click()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
    }

    public virtual void Audio_Money()
    {
        GetComponent<AudioSource>().PlayOneShot(money);
    }

    public virtual void Main()
    {
    }
}
