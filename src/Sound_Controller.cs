/*
 * Plays one of four music clips, chosen by the shared static sound value, and saves that choice in
 * PlayerPrefs under the key sound.
 */
using System;
using UnityEngine;

[Serializable]
public class Sound_Controller : MonoBehaviour
{
    public AudioClip audio_01;
    public AudioClip audio_02;
    public AudioClip audio_03;
    public AudioClip audio_04;
    [NonSerialized] public static int sound = 1;

    public Sound_Controller()
    {
    }

    public virtual void Start()
    {
        sound = PlayerPrefs.GetInt("sound");
        // GetInt returns 0 when the key is absent, so a first run falls back to clip 1.
        if (sound == 0) sound = 1;
        Sound_Update();
    }

    /// <summary>
    /// Other code can set sound and then call this to restart playback. A value outside 1 to 4
    /// keeps the previous clip but is still saved.
    /// </summary>
    public virtual void Sound_Update()
    {
        GetComponent<AudioSource>().Stop();
        if (sound == 1) GetComponent<AudioSource>().clip = audio_01;
        if (sound == 2) GetComponent<AudioSource>().clip = audio_02;
        if (sound == 3) GetComponent<AudioSource>().clip = audio_03;
        if (sound == 4) GetComponent<AudioSource>().clip = audio_04;
        GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("sound", sound);
    }

    public virtual void Main()
    {
    }
}
