/*
 * Drives a rival car forward at a fixed speed while play is on, and eases its x toward x_target.
 * Start sets x_target to the car's own x, and the Lane methods set it from the lane positions the
 * scene assigns.
 */
using System;
using UnityEngine;

[Serializable]
public class Challenger : MonoBehaviour
{
    public float speed;
    public float turn_speed;
    public float lane_01;
    public float lane_02;
    public float lane_03;
    public float lane_04;
    public float lane_05;
    public float x_target;

    public Challenger()
    {
        speed = 50f;
        turn_speed = 6f;
    }

    public virtual void Start()
    {
        x_target = transform.position.x;
    }

    public virtual void Update()
    {
        if (!Controller.can_play) return;
        // Drives on and moves sideways towards the lane that a road block gave it last.
        float x = transform.position.x;
        float step = turn_speed * Time.deltaTime;
        // Each step is capped at the target, so the car stops on the lane without overshooting.
        // With turn_speed 6 and a 1/60 s frame, the car moves 0.1 per frame.
        if (x < x_target) x = Math.Min(x + step, x_target);
        if (x > x_target) x = Math.Max(x - step, x_target);
        transform.position = new Vector3(x, transform.position.y, transform.position.z + speed * Time.deltaTime);
    }

    public virtual void Lane_01() { x_target = lane_01; }
    public virtual void Lane_02() { x_target = lane_02; }
    public virtual void Lane_03() { x_target = lane_03; }
    public virtual void Lane_04() { x_target = lane_04; }
    public virtual void Lane_05() { x_target = lane_05; }

    public virtual void Main()
    {
    }
}
