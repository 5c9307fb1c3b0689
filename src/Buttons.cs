/*
 * Holds the driving input as static flags that other scripts can read without a reference to this
 * component. UI buttons call the paired Start and Stop methods, and the arrow keys call them
 * through Update. While turbo is held, Update drains a shared meter. Start resets every flag and
 * refills the meter, so each scene load begins with no input held.
 */
using System;
using UnityEngine;

[Serializable]
public class Buttons : MonoBehaviour
{
    [NonSerialized] public static bool accelerate;
    [NonSerialized] public static bool brake;
    [NonSerialized] public static bool turn_right;
    [NonSerialized] public static bool turn_left;
    [NonSerialized] public static bool turbo;
    public GameObject fill;
    public GameObject button_shoot;
    /// <summary>
    /// Shared turbo meter, kept between 0 and 1 by the clamps at the end of Update.
    /// </summary>
    [NonSerialized] public static float turbo_fill = 1f;

    public Buttons()
    {
    }

    public virtual void Start()
    {
        accelerate = false;
        brake = false;
        turn_right = false;
        turn_left = false;
        turbo = false;
        turbo_fill = 1f;
    }

    public virtual void Accelerate_Start()
    {
        accelerate = true;
    }

    public virtual void Accelerate_Stop()
    {
        accelerate = false;
    }

    public virtual void Brake_Start()
    {
        brake = true;
    }

    public virtual void Brake_Stop()
    {
        brake = false;
    }

    public virtual void Turn_Right_Start()
    {
        turn_right = true;
    }

    public virtual void Turn_Right_Stop()
    {
        turn_right = false;
    }

    public virtual void Turn_Left_Start()
    {
        turn_left = true;
    }

    public virtual void Turn_Left_Stop()
    {
        turn_left = false;
    }

    /// <summary>
    /// Turbo also sets accelerate, and Turbo_Stop clears it even while the up arrow is still held.
    /// </summary>
    public virtual void Turbo_Start()
    {
        turbo = true;
        accelerate = true;
        GetComponent<AudioSource>().Play();
    }

    public virtual void Turbo_Stop()
    {
        turbo = false;
        accelerate = false;
        GetComponent<AudioSource>().Stop();
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow)) Accelerate_Start();
        if (Input.GetKeyUp(KeyCode.UpArrow)) Accelerate_Stop();
        if (Input.GetKeyDown(KeyCode.RightArrow)) Turn_Right_Start();
        if (Input.GetKeyUp(KeyCode.RightArrow)) Turn_Right_Stop();
        if (Input.GetKeyDown(KeyCode.LeftArrow)) Turn_Left_Start();
        if (Input.GetKeyUp(KeyCode.LeftArrow)) Turn_Left_Stop();
        // At 0.1 per second, a full meter lasts ten seconds of held turbo, and the sound is muted
        // once the meter is empty.
        if (turbo)
        {
            if (!(turbo_fill <= 0)) turbo_fill -= 0.1f * Time.deltaTime;
            if (!(turbo_fill <= 0)) GetComponent<AudioSource>().volume = 1f;
        }

        // Clamping after the drain keeps the meter within 0 to 1; for example, 0.003 minus a step
        // of 0.005 ends at 0 rather than below it.
        if (!(turbo_fill > 0)) GetComponent<AudioSource>().volume = 0f;
        if (!(turbo_fill > 0)) turbo_fill = 0;
        if (!(turbo_fill <= 1f)) turbo_fill = 1f;
    }

    public virtual void Main()
    {
    }
}
