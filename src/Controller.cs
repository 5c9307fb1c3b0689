using System;
using UnityEngine;

[Serializable]
public class Controller : MonoBehaviour
{
    [NonSerialized] public static bool can_play;
    [NonSerialized] public static bool paused;
    [NonSerialized] public static float money;
    [NonSerialized] public static int level;

    public Controller()
    {
    }

    public virtual void Start()
    {
        // ScoreTable_Total and Shop.Buy save money; each scene reads it back.
        money = PlayerPrefs.GetInt("money");
    }

    public virtual void Main()
    {
    }
}
