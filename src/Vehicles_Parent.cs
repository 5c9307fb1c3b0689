/*
 * Moves a traffic vehicle forward along z and may have it change lanes once its z drops below the
 * player's z plus 80. Start sets a random speed and whether the vehicle may turn. Update advances
 * the vehicle, brakes hard after Reduce_Speed, and slides it sideways while turn is 1 or 2. Turn
 * picks a direction, blinks the matching indicator six times over 2.4 seconds, and then clears
 * turn, which ends the slide. Because Turn clears can_turn first, each vehicle changes lanes at
 * most once.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Vehicles_Parent : MonoBehaviour
{
    public float speed;
    public bool reduce_speed;
    public int turn;
    public GameObject player;
    public GameObject turn_light_left;
    public GameObject turn_light_right;
    public bool can_turn;
    public int turn_random;

    public Vehicles_Parent()
    {
        speed = 10f;
        turn_random = 1;
    }

    public virtual void Start()
    {
        turn_light_left.SetActive(false);
        turn_light_right.SetActive(false);
        reduce_speed = false;
        // The float Range includes both ends, so speed falls between 10 and 80 units per second.
        speed = UnityEngine.Random.Range(10f, 80f);
        turn = 0;
        if (!(Distance_Controller.distance <= 200) && !(Distance_Controller.distance >= 800)) turn_random = 2;
        if (!(Distance_Controller.distance <= 800) && !(Distance_Controller.distance >= 2000)) turn_random = 5;
        if (!(Distance_Controller.distance <= 2000) && Distance_Controller.distance != 0) turn_random = 8;
        // Range(1, 10) returns 1 to 9, so four of the nine values allow a lane change.
        if (UnityEngine.Random.Range(1, 10) < 5) can_turn = true;
    }

    public virtual void Update()
    {
        float z = transform.position.z + speed * Time.deltaTime;
        Vector3 position = transform.position;
        position.z = z;
        transform.position = position;
        if (reduce_speed)
            if (!(speed <= 10)) speed -= 400 * Time.deltaTime;
        // Sideways motion only happens while x is strictly between -7.43 and 7.71; outside that
        // band the vehicle keeps its x even if turn is still set.
        if (!(transform.position.x <= -7.43f))
            if (!(transform.position.x >= 7.71f))
            {
                if (turn == 1)
                {
                    // At 3 units per second across the 2.4 second blink sequence, a lane change
                    // moves the vehicle about 7.2 units sideways.
                    float x = transform.position.x - 3 * Time.deltaTime;
                    position = transform.position;
                    position.x = x;
                    transform.position = position;
                }

                if (turn == 2)
                {
                    float x = transform.position.x + 3 * Time.deltaTime;
                    position = transform.position;
                    position.x = x;
                    transform.position = position;
                }
            }

        // The Player object is looked up by name on each frame until it is found.
        if (player == null) player = GameObject.Find("Player");
        if (!(transform.position.z >= player.transform.position.z + 80))
            if (turn == 0)
                if (can_turn)
                    StartCoroutine(Turn());
    }

    public virtual IEnumerator Turn()
    {
        can_turn = false;
        // Integer Range(1, 3) gives 1 for left or 2 for right, with equal odds.
        turn = UnityEngine.Random.Range(1, 3);
        if (turn == 1) turn_light_left.SetActive(true);
        if (turn == 2) turn_light_right.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(false);
        if (turn == 2) turn_light_right.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(true);
        if (turn == 2) turn_light_right.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(false);
        if (turn == 2) turn_light_right.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(true);
        if (turn == 2) turn_light_right.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(false);
        if (turn == 2) turn_light_right.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(true);
        if (turn == 2) turn_light_right.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(false);
        if (turn == 2) turn_light_right.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(true);
        if (turn == 2) turn_light_right.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(false);
        if (turn == 2) turn_light_right.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(true);
        if (turn == 2) turn_light_right.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        if (turn == 1) turn_light_left.SetActive(false);
        if (turn == 2) turn_light_right.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        // Resetting turn stops the sideways motion, and because can_turn stays false, Update will
        // not start another Turn.
        turn = 0;
    }

    /// <summary>
    /// Detector_Front sends this to the root object through SendMessage, and nothing in this class
    /// clears the flag after Start, so the vehicle stays slowed.
    /// </summary>
    public virtual void Reduce_Speed()
    {
        reduce_speed = true;
    }

    public virtual void Main()
    {
    }
}
