/*
 * Moves the player's car from the shared Buttons flags while Controller.can_play is set and no
 * crash has happened, and Crash ends the run. speed, crashed and turbo_qty are static so that
 * other scripts can read them, and Start resets them when a scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
    [NonSerialized] public static float speed;
    [NonSerialized] public static bool crashed;
    [NonSerialized] public static int turbo_qty;
    public float top_speed;
    public float turbo_speed;
    public float acceleration;
    public float braking;
    public float turn_speed;
    public float road_left;
    public float road_right;
    public int score_small;
    public float turbo_add;
    public GameObject cracked_screen;
    public GameObject score_table;

    public Player()
    {
        top_speed = 60f;
        turbo_speed = 100f;
        acceleration = 20f;
        braking = 40f;
        turn_speed = 8f;
        road_left = -7.5f;
        road_right = 7.5f;
        score_small = 50;
        turbo_add = 0.25f;
    }

    public virtual void Start()
    {
        speed = 0;
        crashed = false;
        turbo_qty = 0;
    }

    public virtual void Update()
    {
        if (!Controller.can_play || crashed) return;
        // Turbo raises the top speed only while the meter has some left.
        float top = Buttons.turbo && Buttons.turbo_fill > 0 ? turbo_speed : top_speed;
        // With acceleration 20, one 1/60 s frame adds about 0.33, so 0 to 60 takes three seconds.
        // Speed left above top after turbo ends is kept, not cut.
        if (Buttons.accelerate && speed < top) speed = Math.Min(speed + acceleration * Time.deltaTime, top);
        if (Buttons.brake) speed = Math.Max(speed - braking * Time.deltaTime, 0);
        float x = transform.position.x;
        if (Buttons.turn_left) x -= turn_speed * Time.deltaTime;
        if (Buttons.turn_right) x += turn_speed * Time.deltaTime;
        // x is clamped to the road edges, and Move gets only the difference, so the car ends
        // exactly on the clamped x.
        x = Math.Max(road_left, Math.Min(road_right, x));
        GetComponent<CharacterController>().Move(new Vector3(x - transform.position.x, 0, speed * Time.deltaTime));
        GetComponent<Rigidbody>().velocity = GetComponent<CharacterController>().velocity;
    }

    public virtual void Crash()
    {
        // Only the first crash counts, so each screen is copied once. Clearing can_play also halts
        // the challengers and the timer.
        if (crashed) return;
        crashed = true;
        Controller.can_play = false;
        speed = 0;
        GetComponent<CharacterController>().Move(new Vector3(0, 0, 0));
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Instantiate(cracked_screen);
        Instantiate(score_table);
    }

    public virtual void Score_Small()
    {
        Score_Controller.score += score_small;
    }

    public virtual void Turbo()
    {
        turbo_qty++;
        Buttons.turbo_fill += turbo_add;
    }

    public virtual void Main()
    {
    }
}
