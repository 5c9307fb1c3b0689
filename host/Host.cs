/*
 * Runs the game from text commands read on standard input. Start points PlayerPrefs at a file,
 * registers the scene builders, loads MainMenu and runs one frame, so that scene's Awake and Start
 * calls are done before the first command. Command turns each line into input, a button message or
 * waiting, and advances the engine by fixed 1/60 s frames, so game time moves only while a command
 * runs. Show prints every live label and the shared state of the player and the controller.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The engine's host part: builds the scenes the scripts load by name, and turns typed lines into
// taps, keys, button clicks and time, a frame being 1/60 s.
public static class Host
{
    public const float frame = 1f / 60;
    const string usage = "commands: tap X Y | down KEY | up KEY | click OBJECT METHOD | wait SECONDS | show  (KEY: UpArrow LeftArrow RightArrow Escape)";

    static void Main()
    {
        Start("playerprefs.txt");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start(string prefs)
    {
        PlayerPrefs.path = prefs;
        Scenes.Register();
        Engine.quit = false;
        Engine.Load("MainMenu");
        Engine.Step(frame);
    }

    public static void Command(string line)
    {
        // Repeated spaces give no empty words, and a blank line falls to the default case and
        // prints the usage.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "tap":
                    // The press and the release each get their own frame, so scripts see one frame
                    // with the button down and then one with it up.
                    Input.MouseDown(Number(w[1]), Number(w[2]));
                    Engine.Step(frame);
                    Input.MouseUp();
                    Engine.Step(frame);
                    break;
                case "down":
                    Input.Press(Enum.Parse<KeyCode>(w[1]));
                    Engine.Step(frame);
                    break;
                case "up":
                    Input.Release(Enum.Parse<KeyCode>(w[1]));
                    Engine.Step(frame);
                    break;
                case "click":
                    GameObject target = GameObject.Find(w[1]);
                    if (target == null) Console.WriteLine("no active object " + w[1]);
                    else target.SendMessage(w[2], SendMessageOptions.RequireReceiver);
                    Engine.Step(frame);
                    break;
                case "wait":
                    // Seconds are rounded to whole frames, so "wait 1.5" runs 90 steps, while a
                    // value under half a frame or a negative one runs none. A script that sets
                    // quit ends the wait early.
                    for (int n = (int)Math.Round(Number(w[1]) / frame); n > 0 && !Engine.quit; n--) Engine.Step(frame);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine(usage);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // A missing word, a number that does not parse or an unknown key name ends up here,
            // and the loop goes on.
            Console.WriteLine(usage);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (GameObject go in Engine.objects.Where(g => g.live && g.GetComponent<Text>() != null))
            Console.WriteLine($"  {go.name}: {go.GetComponent<Text>().text}");
        GameObject player = GameObject.Find("Player");
        if (player != null)
            Console.WriteLine(FormattableString.Invariant($"  Player x {player.transform.position.x:f1} z {player.transform.position.z:f1} speed {Player.speed:f1} crashed {Player.crashed}"));
        Console.WriteLine($"  can_play {Controller.can_play} paused {Controller.paused} money {Controller.money:f0}");
    }
}
