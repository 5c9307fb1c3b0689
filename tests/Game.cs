using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host afresh, as a new user would, on an empty PlayerPrefs file. The
// engine's state is static, so the tests run one at a time.
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "traffic_racer_tests.txt");
        PlayerPrefs.DeleteAll();
        Controller.can_play = Controller.paused = false;
        Time.timeScale = 1;
        foreach (KeyCode key in Enum.GetValues<KeyCode>()) Input.Release(key);
        Input.MouseUp();
        UnityEngine.Random.InitState(7);
    }

    // Starts the host as its Main does, and returns what it printed.
    protected static string Boot() => Capture(() => Host.Start(PlayerPrefs.path));

    protected static string Run(params string[] lines) => Capture(() => Array.ForEach(lines, Host.Command));

    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    // A run started from the menu, past its countdown.
    protected static void Start_Run()
    {
        Boot();
        Run("tap 400 600", "wait 1.1");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static Transform Player_Transform => Find("Player").transform;

    // A vehicle of the scene moved to x, z and held there.
    protected static Vehicles_Parent Parked_Vehicle(float x, float z)
    {
        Vehicles_Parent vehicle = Engine.Live<Vehicles_Parent>().First();
        vehicle.speed = 0;
        vehicle.can_turn = false;
        vehicle.transform.position = new Vector3(x, 0, z);
        return vehicle;
    }
}
