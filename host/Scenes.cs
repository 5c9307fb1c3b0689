/*
 * Builds each scene when Engine.Load calls it. Register maps MainMenu, Shop and Level_01 to
 * Level_06 to builder methods, and each builder starts by adding the shared controller, audio and
 * ad objects. Objects made with Prefab stay out of the scene until Instantiate copies them, so the
 * crash screens, score tables, road chunks, vehicles and road blocks exist only as templates for
 * scripts to copy. Scripts' public fields are set just after AddComponent: on an object already in
 * the scene Awake has run by then, but Start waits for the next step and sees them.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The scenes the scripts load by name, built as plain objects with blank placeholder art and each
// script's public fields set as a scene would set them.
public static class Scenes
{
    /// <summary>
    /// The length of one road chunk. Each chunk's trigger sits halfway along it, at z 100, and is
    /// given this length as its distance.
    /// </summary>
    public const float chunk_length = 200;
    /// <summary>
    /// The x positions of four lanes, from left to right, shared by the challengers, the vehicle
    /// markers and the road block creator.
    /// </summary>
    static readonly float[] lanes = { -5.6f, -1.9f, 1.9f, 5.6f };

    public static void Register()
    {
        Engine.scenes["MainMenu"] = Build_MainMenu;
        Engine.scenes["Shop"] = Build_Shop;
        for (int i = 1; i <= 6; i++) Engine.scenes["Level_0" + i] = Build_Level;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set first. The parent setter keeps the world position, so setting
        // localPosition afterwards makes x, y and z relative to the parent; in the other order
        // they would end up as world coordinates.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Neither a prefab nor its children are live. Engine.Copy does not carry the flag over, so
    /// every copy joins the scene.
    /// </summary>
    static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

    static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    static GameObject Label(GameObject go)
    {
        Add<Text>(go);
        return go;
    }

    static GameObject Box(GameObject go, bool trigger, float x, float y, float z)
    {
        Collider box = Add<Collider>(go);
        box.isTrigger = trigger;
        box.size = new Vector3(x, y, z);
        return go;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Common()
    {
        Add<Controller>(Obj("Controller"));
        GameObject audio = Obj("Audio_Controller");
        Add<AudioSource>(audio);
        Audio_Controller clips = Add<Audio_Controller>(audio);
        clips.click = Clip("click");
        clips.money = Clip("money");
        Add<Ad_Service>(Obj("Ads"));
    }

    static void Build_MainMenu()
    {
        Common();
        Road();
        Canvas_MainMenu menu = Add<Canvas_MainMenu>(Obj("Canvas_MainMenu"));
        menu.score = Add<Score_Controller>(Label(Prefab("Score"))).gameObject;
        menu.distance = Add<Distance_Controller>(Label(Prefab("Distance"))).gameObject;
        menu.countdown = With_CountDown(Prefab("CountDown"));
        Add<Tutorial>(Obj("Tutorial"));
        Add<Money>(Label(Obj("Money")));
    }

    static void Build_Level()
    {
        Common();
        Road();
        With_CountDown(Obj("CountDown"));
        Add<Score_Controller>(Label(Obj("Score")));
        Add<Distance_Controller>(Label(Obj("Distance")));
        Add<Position_Controller>(Label(Obj("Position", null, 0, 500)));
        Add<Progress_Bar>(Obj("Progress_Bar", null, 0, 500));
        Add<Timer_Controller>(Label(Obj("Timer")));
        for (int i = 1; i <= 2; i++)
        {
            // Two challengers start in the two middle lanes at z 20 and z 40, since i runs from 1.
            // Their solid boxes meet trigger boxes, such as a road block's.
            GameObject rival = Box(Obj("Challenger", null, lanes[i], 0, 20 * i), false, 2, 2, 4);
            rival.tag = "challenger";
            Challenger challenger = Add<Challenger>(rival);
            challenger.lane_01 = lanes[0];
            challenger.lane_02 = lanes[1];
            challenger.lane_03 = lanes[2];
            challenger.lane_04 = lanes[3];
        }
    }

    static GameObject With_CountDown(GameObject countdown)
    {
        GameObject go = Label(Prefab("Go"));
        go.GetComponent<Text>().text = "GO";
        Add<CountDown>(countdown).go = go;
        return countdown;
    }

    static void Road()
    {
        Add<Ad_Service>(Obj("HeyZap"));
        Add<Leaderboard_Service>(Obj("GPGS"));
        GameObject music = Obj("Sound_Controller");
        Add<AudioSource>(music);
        Sound_Controller sound = Add<Sound_Controller>(music);
        sound.audio_01 = Clip("music_1");
        sound.audio_02 = Clip("music_2");
        sound.audio_03 = Clip("music_3");
        sound.audio_04 = Clip("music_4");

        GameObject player = Obj("Player");
        player.tag = "player";
        // The player's box is the same size as a vehicle's. Player.Update moves the car through
        // this CharacterController and copies its velocity into the Rigidbody.
        Add<CharacterController>(player).size = new Vector3(1.6f, 2, 4);
        Add<Rigidbody>(player);
        Player driver = Add<Player>(player);
        // Both screens are prefabs that Player.Crash copies into the scene.
        driver.cracked_screen = Add<Cracked_Screen>(Prefab("Cracked_Screen")).gameObject;
        driver.score_table = ScoreTable();
        GameObject engine_sound = Obj("Engine_Sound", player);
        Add<AudioSource>(engine_sound).clip = Clip("engine");
        Add<Player_Sound>(engine_sound);
        foreach (string wheel in new[] { "Wheel_FL", "Wheel_FR", "Wheel_BL", "Wheel_BR" }) Add<Player_Wheels>(Obj(wheel, player));
        Add<camera_point>(Obj("Main Camera", null, 0, 3, -8));
        GameObject buttons = Obj("Buttons");
        Add<AudioSource>(buttons).clip = Clip("turbo");
        Add<Buttons>(buttons);
        Add<Pause_GamePlay>(Obj("Button_Pause")).pause = Prefab("Canvas_Pause");
        HighSpeed(null);

        // Two chunk prefabs that spawn each other, so that no copy points at itself.
        GameObject[] vehicles = { Vehicle("Car"), Vehicle("Truck") };
        // Level_Trigger sits on the road's Trigger child, so transform.parent.gameObject is the
        // Road prefab. Engine.Copy redirects fields that point inside the copied tree to the copy,
        // so when each chunk lists the other, the copies keep pointing at the prefabs.
        Level_Trigger a = Chunk(vehicles), b = Chunk(vehicles);
        a.level = new[] { b.transform.parent.gameObject };
        b.level = new[] { a.transform.parent.gameObject };
        Object.Instantiate(a.transform.parent.gameObject);

        RoadBlock_Creator creator = Add<RoadBlock_Creator>(Obj("RoadBlock_Creator"));
        creator.position_01 = lanes[0];
        creator.position_02 = lanes[1];
        creator.position_03 = lanes[2];
        creator.position_04 = lanes[3];
        GameObject[] blocks = { Block("Block_A", 2, 3, 4, false), Block("Block_B", 1, 2, 3, false), Block("Block_Moving", 1, 3, 4, true) };
        // The twelve entries cycle through the three blocks as A, B, Moving, A and so on, four of
        // each.
        creator.@object = Enumerable.Range(0, 12).Select(i => blocks[i % 3]).ToArray();
    }

    static void HighSpeed(GameObject parent)
    {
        // The panel sits at x -400 under the parent, or at the top level when the parent is null,
        // and holds the label with its HighSpeed_Controller.
        Add<HighSpeed_Controller>(Label(Obj("HighSpeed", Obj("HighSpeed_Panel", parent, -400))));
    }

    static GameObject ScoreTable()
    {
        GameObject next = Prefab("Canvas_ScoreTable_Next");
        Add<Canvas_ScoreTable>(next);
        Add<Score_Controller>(Label(Obj("Score", next)));
        Add<Distance_Controller>(Label(Obj("Distance", next)));
        HighSpeed(next);
        GameObject table = Prefab("Canvas_ScoreTable");
        // next is a prefab of its own and not a child of the table, so a copied table's next still
        // points at this prefab rather than at a copy.
        Add<Canvas_ScoreTable>(table).next = next;
        Add<ScoreTable_Total>(Label(Obj("Total", table)));
        Add<Time_Left_Controller>(Label(Obj("Time_Left", table)));
        return table;
    }

    static Level_Trigger Chunk(GameObject[] vehicles)
    {
        GameObject road = Prefab("Road");
        // A trigger box 20 wide, 10 high and 2 deep lies across the road at z 100.
        Level_Trigger trigger = Add<Level_Trigger>(Box(Obj("Trigger", road, 0, 0, chunk_length / 2), true, 20, 10, 2));
        trigger.distance = chunk_length;
        GameObject markers = Obj("Vehicles", road);
        for (int i = 0; i < 3; i++)
        {
            Vehicles_Child marker = Add<Vehicles_Child>(Obj("Vehicle_Marker", markers, lanes[i + 1], 0, 60 + 50 * i));
            marker.@object = vehicles;
            marker.object_qty = vehicles.Length;
        }
        Add<Speed>(Box(Obj("Speed", road, 0, 0, 140), true, 2, 2, 2));
        return trigger;
    }

    static GameObject Vehicle(string name)
    {
        GameObject car = Box(Prefab(name), false, 1.6f, 2, 4);
        car.tag = "vehicle";
        Vehicles_Parent parent = Add<Vehicles_Parent>(car);
        parent.turn_light_left = Obj("Turn_Light_Left", car);
        parent.turn_light_right = Obj("Turn_Light_Right", car);
        // The detectors are trigger boxes 2.5 ahead of and behind the car and 2.2 to each side.
        // Engine pairs only colliders under different roots, so they never fire against their own
        // car.
        Add<Detector_Back>(Box(Obj("Detector_Back", car, 0, 0, -2.5f), true, 1.6f, 2, 1));
        Add<Detector_Front>(Box(Obj("Detector_Front", car, 0, 0, 2.5f), true, 1.6f, 2, 1));
        Add<Detector_Sides>(Box(Obj("Detector_Left", car, -2.2f), true, 2, 2, 4));
        Add<Detector_Sides>(Box(Obj("Detector_Right", car, 2.2f), true, 2, 2, 4));
        return car;
    }

    // The block's own box tells a challenger that enters it a free lane; its barrier crashes the Player.
    static GameObject Block(string name, int lane_01, int lane_02, int lane_03, bool moving)
    {
        GameObject block = Box(Prefab(name), true, 4, 2, 30);
        RoadBlock road_block = Add<RoadBlock>(block);
        road_block.free_lane_option_01 = lane_01;
        road_block.free_lane_option_02 = lane_02;
        road_block.free_lane_option_03 = lane_03;
        GameObject barrier = Obj("Barrier", block);
        Add<Detector_Back>(Box(barrier, true, 2, 2, 1));
        // A still block keeps its barrier fixed at the block's centre. A moving one hands the
        // barrier to RoadBlock_Moving with limits of -1 and 1.
        if (!moving) return block;
        RoadBlock_Moving sway = Add<RoadBlock_Moving>(block);
        sway.obj = barrier;
        sway.x_left = -1;
        sway.x_right = 1;
        return block;
    }

    static void Build_Shop()
    {
        Common();
        Label(Obj("Price"));
        Obj("button_right");
        Obj("button_left");
        Shop shop = Add<Shop>(Obj("Shop"));
        shop.button_buy = Obj("button_buy");
        shop.button_next = Obj("button_next");
        Statistic statistic = Add<Statistic>(Obj("Statistic"));
        statistic.speed = Obj("Bar_Speed");
        statistic.power = Obj("Bar_Power");
        GameObject preview = Obj("Player_Object_Update");
        // player_object_qty is read straight after AddComponent, so it holds the value the Shop
        // starts with. Models are named Player_Object_01 upward, and index i holds model i+1.
        Add<Player_Object_Preview>(preview).@object = Enumerable.Range(1, shop.player_object_qty).Select(i => Obj("Player_Object_0" + i, preview)).ToArray();
        Add<Money>(Label(Obj("Money")));
    }
}
