/*
 * A camera anchor that puts itself under the Player object after a 0.01 second delay and copies
 * Player.speed while Player.crashed is false. After a crash it keeps drifting forward along z at
 * the last copied speed, which decays at 60 per second down to zero.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class camera_point : MonoBehaviour
{
    public float speed;

    public camera_point()
    {
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.01f);
        transform.parent = GameObject.Find("Player").transform;
        speed = 0;
    }

    public virtual void Update()
    {
        if (!Player.crashed) speed = Player.speed;

        if (Player.crashed)
        {
            Vector3 position = transform.position;
            position.z = transform.position.z + speed * Time.deltaTime;
            transform.position = position;
            if (!(speed <= 0)) speed -= 60 * Time.deltaTime;
            if (!(speed >= 0)) speed = 0;
        }
    }

    public virtual void Main()
    {
    }
}
