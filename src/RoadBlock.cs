/*
 * Steers challenger cars around a road block. When one enters this trigger, one of three
 * configured free lanes is picked at random, and the matching Lane_01 to Lane_05 message is sent
 * to that car. Each free_lane_option field holds a lane number from 1 to 5, and any other value
 * sends nothing for that pick.
 */
using System;
using UnityEngine;

[Serializable]
public class RoadBlock : MonoBehaviour
{
    /// <summary>
    /// These are the lane numbers for the three random outcomes. Repeating a number weights that
    /// lane; for example, the values 2, 2 and 4 send Lane_02 two times in three.
    /// </summary>
    public int free_lane_option_01;
    public int free_lane_option_02;
    public int free_lane_option_03;
    public int random;

    public RoadBlock()
    {
        random = 1;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "challenger")
        {
            // Integer Range(1, 4) yields 1, 2 or 3, one for each option field, and the stored
            // value is overwritten on every entry.
            random = UnityEngine.Random.Range(1, 4);
            if (random == 1)
            {
                if (free_lane_option_01 == 1) other.SendMessage("Lane_01", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_01 == 2) other.SendMessage("Lane_02", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_01 == 3) other.SendMessage("Lane_03", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_01 == 4) other.SendMessage("Lane_04", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_01 == 5) other.SendMessage("Lane_05", SendMessageOptions.DontRequireReceiver);
            }

            if (random == 2)
            {
                if (free_lane_option_02 == 1) other.SendMessage("Lane_01", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_02 == 2) other.SendMessage("Lane_02", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_02 == 3) other.SendMessage("Lane_03", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_02 == 4) other.SendMessage("Lane_04", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_02 == 5) other.SendMessage("Lane_05", SendMessageOptions.DontRequireReceiver);
            }

            if (random == 3)
            {
                if (free_lane_option_03 == 1) other.SendMessage("Lane_01", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_03 == 2) other.SendMessage("Lane_02", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_03 == 3) other.SendMessage("Lane_03", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_03 == 4) other.SendMessage("Lane_04", SendMessageOptions.DontRequireReceiver);
                if (free_lane_option_03 == 5) other.SendMessage("Lane_05", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public virtual void Main()
    {
    }
}
