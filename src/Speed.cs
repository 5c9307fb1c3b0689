/*
 * A turbo pickup. When it spawns, it moves to one of three local x positions: -6.7, 0 or 6.7. When
 * the player touches it, the object named Player is sent Turbo.
 */
using System;
using UnityEngine;

[Serializable]
public class Speed : MonoBehaviour
{
    public GameObject player;
    public float x_position;

    public Speed()
    {
    }

    public virtual void Start()
    {
        player = GameObject.Find("Player");
        // Integer Range(1, 4) gives 1, 2 or 3; the value is stored in a float but stays whole, so
        // the exact equality tests match.
        x_position = UnityEngine.Random.Range(1, 4);
        Vector3 position;
        if (x_position == 1)
        {
            position = transform.localPosition;
            position.x = -6.7f;
            transform.localPosition = position;
        }

        if (x_position == 2)
        {
            position = transform.localPosition;
            position.x = 0;
            transform.localPosition = position;
        }

        if (x_position == 3)
        {
            position = transform.localPosition;
            position.x = 6.7f;
            transform.localPosition = position;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // The message goes to the Player object found in Start, not to the collider that entered.
        if (other.transform.tag == "player") player.SendMessage("Turbo", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}
