/*
 * Checks each job end to end. The Game base constructor first resets the shared static state and
 * seeds the random numbers with 7. Each test then boots the host and drives it with text commands
 * such as tap, click, down, up and wait. It reads back static fields of the game classes, named
 * scene objects and the printed output. Start_Run gives tests a run that is already past its
 * countdown. Parked_Vehicle freezes the first live vehicle at chosen coordinates so that
 * near-miss, crash and traffic checks can place a car exactly.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of shared/JOBS.md, driven through the host's scenes and commands.
public class JobTests : Game
{
    /// <summary>
    /// A tap at y 200 only closes the tutorial and keeps the menu, and 201 is the lowest y that
    /// starts a run. Play stays off until the countdown's second has passed. The second Boot checks
    /// that Escape on the menu sets Engine.quit, the flag that Application.Quit sets.
    /// </summary>
    [Fact]
    public void J1_MainMenu_starts_a_run_on_a_tap_above_y_200()
    {
        string output = Boot();
        Assert.Contains("sound: music_1", output);
        Assert.Contains("ad: banner asked for", output);
        Run("tap 400 200");
        Assert.NotNull(Find("Tutorial"));
        Assert.NotNull(Find("Canvas_MainMenu"));
        Assert.False(Controller.can_play);
        Run("tap 400 201");
        Assert.Null(Find("Tutorial"));
        Assert.Null(Find("Canvas_MainMenu"));
        Assert.False(Controller.can_play);
        Assert.NotNull(Find("Score(Clone)"));
        Assert.NotNull(Find("Distance(Clone)"));
        Assert.NotNull(Find("CountDown(Clone)"));
        Run("wait 1");
        Assert.True(Controller.can_play);

        Boot();
        Run("down Escape");
        Assert.True(Engine.quit);
    }

    /// <summary>
    /// Shop then Close leads straight into a level. At 0.9 s the GO text still shows and play is
    /// off; by 1.1 s play is on and GO is gone. The CountDown object itself lasts past 4.8 s but is
    /// gone by 5.2 s.
    /// </summary>
    [Fact]
    public void J2_CountDown_turns_play_on_after_1_s()
    {
        Boot();
        Run("click Canvas_MainMenu Shop", "click Shop Close", "wait 0.9");
        Assert.StartsWith("Level_0", Engine.scene);
        Assert.Equal("GO", Text("Go(Clone)"));
        Assert.False(Controller.can_play);
        Run("wait 0.2");
        Assert.True(Controller.can_play);
        Assert.Null(Find("Go(Clone)"));
        Run("wait 3.7");
        Assert.NotNull(Find("CountDown"));
        Run("wait 0.4");
        Assert.Null(Find("CountDown"));
    }

    /// <summary>
    /// One second of UpArrow brings the speed to about 20, so the engine pitch is expected near 20
    /// × 0.014 = 0.28. A quarter second of braking takes off about 10. The steering waits run long
    /// enough that x ends at exactly -7.5 on the left and 7.5 on the right, so these are the road's
    /// limits and not a mid-turn position.
    /// </summary>
    [Fact]
    public void J3_Driving_speeds_up_slows_down_and_steers_within_the_road()
    {
        Start_Run();
        Quaternion wheel = Find("Wheel_FL").transform.localRotation;
        Run("down UpArrow", "wait 1");
        Assert.InRange(Player.speed, 19, 21);
        Assert.Equal(Player.speed * 0.014f, Find("Engine_Sound").GetComponent<AudioSource>().pitch, 3);
        Assert.NotEqual(wheel, Find("Wheel_FL").transform.localRotation);
        Assert.Same(Player_Transform, Find("Main Camera").transform.parent);
        Run("up UpArrow", "click Buttons Brake_Start", "wait 0.25", "click Buttons Brake_Stop");
        Assert.InRange(Player.speed, 9, 11);
        Run("down LeftArrow", "wait 1.5");
        Assert.Equal(-7.5f, Player_Transform.position.x);
        Run("up LeftArrow", "click Buttons Turn_Right_Start", "wait 2.5");
        Assert.Equal(7.5f, Player_Transform.position.x);
    }

    /// <summary>
    /// The first second of turbo lowers turbo_fill from full to about 0.9. Setting it to 0.01 makes
    /// the next 0.2 s empty it: the meter is expected to stop at 0 and the turbo sound to go mute.
    /// The pickup sits at x -6.7, 0 or 6.7. Putting the Player on it raises turbo_qty to 1 and
    /// leaves the meter at exactly 1 from 0.9.
    /// </summary>
    [Fact]
    public void J4_Turbo_drains_its_meter_and_a_pickup_tops_it_up()
    {
        Start_Run();
        string output = Run("click Buttons Turbo_Start", "wait 1");
        Assert.Contains("sound: turbo", output);
        Assert.True(Buttons.turbo && Buttons.accelerate);
        Assert.InRange(Buttons.turbo_fill, 0.89f, 0.91f);
        Assert.True(Player.speed > 15);
        Buttons.turbo_fill = 0.01f;
        Run("wait 0.2");
        Assert.Equal(0, Buttons.turbo_fill);
        Assert.Equal(0, Find("Buttons").GetComponent<AudioSource>().volume);
        Run("click Buttons Turbo_Stop");
        Assert.False(Buttons.turbo || Buttons.accelerate);

        Transform pickup = Find("Speed").transform;
        Assert.Contains(pickup.localPosition.x, new[] { -6.7f, 0, 6.7f });
        Buttons.turbo_fill = 0.9f;
        Player_Transform.position = pickup.position;
        Run("wait 0.1");
        Assert.Equal(1, Player.turbo_qty);
        Assert.Equal(1, Buttons.turbo_fill);
    }

    /// <summary>
    /// Within 0.15 s the markers are replaced by three vehicles with speeds from 10 to 80. A car
    /// parked at z 50 with can_turn shows exactly one turn light at 0.1 s (hence the XOR), none at
    /// 0.3 s, and by 2.6 s it has stopped turning at |x| of about 7.2. The last vehicle, set 4
    /// units behind a parked car in the same lane at speed 40, must slow to between 3 and 10 within
    /// 0.2 s.
    /// </summary>
    [Fact]
    public void J5_Traffic_spawns_at_markers_and_turns_near_the_Player()
    {
        Boot();
        Assert.NotNull(Find("Vehicle_Marker"));
        Run("wait 0.15");
        Assert.Null(Find("Vehicle_Marker"));
        List<Vehicles_Parent> vehicles = Engine.Live<Vehicles_Parent>().ToList();
        Assert.Equal(3, vehicles.Count);
        Assert.All(vehicles, v => Assert.InRange(v.speed, 10, 80));

        Vehicles_Parent turning = Parked_Vehicle(0, 50);
        turning.can_turn = true;
        Run("wait 0.1");
        Assert.True(turning.turn_light_left.live ^ turning.turn_light_right.live);
        Run("wait 0.2");
        Assert.False(turning.turn_light_left.live || turning.turn_light_right.live);
        Run("wait 2.3");
        Assert.Equal(0, turning.turn);
        Assert.InRange(Math.Abs(turning.transform.position.x), 7.1f, 7.3f);

        Parked_Vehicle(-5.6f, 200);
        Vehicles_Parent behind = Engine.Live<Vehicles_Parent>().Last();
        behind.speed = 40;
        behind.transform.position = new Vector3(-5.6f, 0, 196);
        Run("wait 0.2");
        Assert.True(behind.reduce_speed);
        Assert.InRange(behind.speed, 3, 10);
    }

    /// <summary>
    /// A car parked 2.2 to the side at the Player's z adds 50 points. Backing 20 away and returning
    /// to the same car adds nothing more, so each car scores once.
    /// </summary>
    [Fact]
    public void J6_Near_miss_scores_once()
    {
        Start_Run();
        Vehicles_Parent vehicle = Parked_Vehicle(2.2f, -30);
        int score = Score_Controller.score;
        Player_Transform.position = new Vector3(0, 0, -30);
        Run("wait 0.1");
        Assert.Equal(score + 50, Score_Controller.score);
        Player_Transform.position = new Vector3(0, 0, -50);
        Run("wait 0.1");
        Player_Transform.position = new Vector3(0, 0, -30);
        Run("wait 0.1");
        Assert.Equal(score + 50, Score_Controller.score);
    }

    /// <summary>
    /// The loop accelerates in 0.05 s steps and ends at a crash or at speed 60, so it cannot spin
    /// forever when no crash happens; the Player.crashed check then fails instead. After the crash
    /// there is exactly one score table and one cracked screen, and Total shows the truncated sum
    /// of score, distance and highspeed. The camera still moves forward in the next 0.1 s but has
    /// stopped by 1.1 s after the crash.
    /// </summary>
    [Fact]
    public void J7_Crash_into_a_rear_detector_ends_the_run_once()
    {
        Start_Run();
        Parked_Vehicle(0, Player_Transform.position.z + 40);
        Run("down UpArrow");
        while (!Player.crashed && Player.speed < 60) Run("wait 0.05");
        Assert.True(Player.crashed);
        Assert.False(Controller.can_play);
        Assert.Equal(0, Player.speed);
        Assert.Equal(0, Find("Player").GetComponent<Rigidbody>().velocity.magnitude);
        Assert.Single(Engine.objects, g => g.live && g.name == "Canvas_ScoreTable(Clone)");
        Assert.Single(Engine.objects, g => g.live && g.name == "Cracked_Screen(Clone)");
        Vector3 crack = Find("Cracked_Screen(Clone)").transform.localPosition;
        Assert.InRange(crack.x, -141, 77);
        Assert.InRange(crack.y, -225, 9.3f);
        Assert.Equal("+" + (int)(Score_Controller.score + Distance_Controller.distance + HighSpeed_Controller.highspeed), Text("Total"));

        Transform camera = Find("Main Camera").transform;
        float z = camera.position.z;
        Run("wait 0.1");
        Assert.True(camera.position.z > z);
        Run("wait 1");
        z = camera.position.z;
        Run("wait 0.5");
        Assert.Equal(z, camera.position.z);
    }

    /// <summary>
    /// With the Player half a chunk in, two level chunks lie at z 0 and chunk_length. One road
    /// block stands at one of the creator's four lane positions. Moving 119 further adds no block
    /// but moving 121 adds a second, so the next block comes between those two distances.
    /// </summary>
    [Fact]
    public void J8_Endless_road_spawns_chunks_and_road_blocks()
    {
        Start_Run();
        Player_Transform.position = new Vector3(0, 0, Scenes.chunk_length / 2);
        Run("wait 0.05");
        List<GameObject> chunks = Engine.objects.Where(g => g.live && g.name == "level").ToList();
        Assert.Equal(new[] { 0f, Scenes.chunk_length }, chunks.Select(c => c.transform.position.z));
        RoadBlock_Creator creator = Find("RoadBlock_Creator").GetComponent<RoadBlock_Creator>();
        List<RoadBlock> blocks = Engine.Live<RoadBlock>().ToList();
        Assert.Single(blocks);
        Assert.Contains(blocks[0].transform.position.x, new[] { creator.position_01, creator.position_02, creator.position_03, creator.position_04 });
        Player_Transform.position = new Vector3(0, 0, Scenes.chunk_length / 2 + 119);
        Run("wait 0.05");
        Assert.Single(Engine.Live<RoadBlock>());
        Player_Transform.position = new Vector3(0, 0, Scenes.chunk_length / 2 + 121);
        Run("wait 0.05");
        Assert.Equal(2, Engine.Live<RoadBlock>().Count());
    }

    /// <summary>
    /// Between the 3rd and 4th second of UpArrow the distance grows by about 7.5 and is shown with
    /// no decimals. With turbo_qty 3 the HighSpeed panel sits at x -141 and highspeed is near 20.
    /// At 2 the panel moves back toward -225. After a 3 s race, the position text is 10 plus twice
    /// the level with th (12th at level 1), and the timer near 58 shows as 58.
    /// </summary>
    [Fact]
    public void J9_HUD_counts_distance_bonus_and_race_position()
    {
        Start_Run();
        Run("down UpArrow", "wait 3");
        float distance = Distance_Controller.distance;
        Run("wait 1");
        Assert.InRange(Distance_Controller.distance - distance, 7.4f, 7.6f);
        Assert.Equal(Distance_Controller.distance.ToString("f0"), Text("Distance(Clone)"));
        Player.turbo_qty = 3;
        Run("wait 1");
        Assert.Equal(-141, Find("HighSpeed_Panel").transform.localPosition.x);
        Assert.InRange(HighSpeed_Controller.highspeed, 19.5f, 20.5f);
        Player.turbo_qty = 2;
        Run("wait 0.2");
        Assert.InRange(Find("HighSpeed_Panel").transform.localPosition.x, -225, -210);

        Boot();
        Run("click Canvas_MainMenu Shop", "click Shop Close", "wait 3");
        Assert.Equal((10 + 2 * Controller.level) + "th", Text("Position"));
        Assert.Equal(348, Find("Position").transform.localPosition.y);
        Assert.Equal(348, Find("Progress_Bar").transform.localPosition.y);
        Assert.InRange(Timer_Controller.time, 57.8f, 58.2f);
        Assert.Equal("58", Text("Timer"));
    }

    /// <summary>
    /// Escape is pressed, released and pressed again, and Pause is then clicked. This must still
    /// leave a single pause canvas with timeScale at 0, and the Player must not move over a
    /// one-second wait.
    /// </summary>
    [Fact]
    public void J10_Pause_freezes_time_once()
    {
        Start_Run();
        Run("down UpArrow", "wait 0.5", "down Escape", "up Escape", "down Escape", "click Button_Pause Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Controller.paused);
        Assert.False(Controller.can_play);
        Assert.Single(Engine.objects, g => g.live && g.name == "Canvas_Pause(Clone)");
        float z = Player_Transform.position.z;
        Run("wait 1");
        Assert.Equal(z, Player_Transform.position.z);
    }

    /// <summary>
    /// 120 + 45.7 + 10.6 = 176.3 shows as +176, and a time of 12.5 shows as 1250 (12.5 × 100). A
    /// record of 1000 stays, while one of 100 becomes 176. The 500 money gains the total to reach
    /// 676, in memory and in PlayerPrefs, and 176 is also saved as score.
    /// </summary>
    [Theory]
    [InlineData(1000, 1000)]
    [InlineData(100, 176)]
    public void J11_Score_table_totals_and_raises_the_record_only_when_beaten(int record, int expected)
    {
        PlayerPrefs.SetInt("record", record);
        PlayerPrefs.SetInt("money", 500);
        Start_Run();
        Score_Controller.score = 120;
        Distance_Controller.distance = 45.7f;
        HighSpeed_Controller.highspeed = 10.6f;
        Timer_Controller.time = 12.5f;
        Run("click Player Crash", "wait 0.1");
        Assert.Equal("+176", Text("Total"));
        Assert.Equal("1250", Text("Time_Left"));
        Assert.Equal(expected, PlayerPrefs.GetInt("record"));
        Assert.Equal(676, Controller.money);
        Assert.Equal(676, PlayerPrefs.GetInt("money"));
        Assert.Equal(176, PlayerPrefs.GetInt("score"));
    }

    /// <summary>
    /// Restart removes the table and leaves the Score text at 120. A second score table is
    /// instantiated by hand before Next, and one Next click is expected to leave two Next canvases
    /// live. MainMenu clears a paused flag that was set on purpose.
    /// </summary>
    [Fact]
    public void J11_Score_table_buttons()
    {
        Start_Run();
        Score_Controller.score = 120;
        Run("click Player Crash", "wait 0.1");
        Assert.Contains("share", Run("click Canvas_ScoreTable(Clone) Share"));
        Assert.Contains("leaderboard: leaderboard asked for", Run("click Canvas_ScoreTable(Clone) Ranking", "click Canvas_ScoreTable(Clone) Leaderboard"));
        Run("click Canvas_ScoreTable(Clone) Restart");
        Assert.Null(Find("Canvas_ScoreTable(Clone)"));
        Assert.Equal("120", Text("Score"));
        Object.Instantiate(Find("Player").GetComponent<Player>().score_table);
        Run("click Canvas_ScoreTable(Clone) Next");
        Assert.Equal(2, Engine.objects.Count(g => g.live && g.name == "Canvas_ScoreTable_Next(Clone)"));
        Controller.paused = true;
        Run("click Canvas_ScoreTable_Next(Clone) MainMenu");
        Assert.False(Controller.paused);
        Assert.NotNull(Find("Canvas_MainMenu"));
    }

    /// <summary>
    /// Each of the three buttons plays one click sound, counted by splitting the output on "sound:
    /// click". Only Shop changes the scene.
    /// </summary>
    [Fact]
    public void J12_Menu_buttons()
    {
        Boot();
        string output = Run("click Canvas_MainMenu MoreGames", "click Canvas_MainMenu Ranking", "click Canvas_MainMenu Shop");
        Assert.Contains("open: market://search?q=", output);
        Assert.Contains("leaderboard: ranking asked for", output);
        Assert.Equal(3, output.Split("sound: click").Length - 1);
        Assert.Equal("Shop", Engine.scene);
    }

    /// <summary>
    /// The first car shows neither a left nor a buy button. Right selects car 2 and saves
    /// player_object 2, shows only the second preview, sets the speed bar to 0.52 and the price to
    /// 60000. Buying it spends all the money and saves player_object_02 as 1. Car 3 cannot be
    /// bought with 0 money. Car 5 has no right button. Escape asks for an interstitial, leaves
    /// player_object at 1 and opens the level.
    /// </summary>
    [Fact]
    public void J13_Shop_browses_buys_and_closes_into_a_race()
    {
        PlayerPrefs.SetInt("money", 60000);
        Boot();
        Run("click Canvas_MainMenu Shop", "wait 0.05");
        Assert.Null(Find("button_left"));
        Assert.Null(Find("button_buy"));
        Run("click Shop Right");
        Assert.Equal(2, PlayerPrefs.GetInt("player_object"));
        Assert.Equal(new[] { false, true, false, false, false }, Find("Player_Object_Update").GetComponent<Player_Object_Preview>().@object.Select(o => o.live));
        Assert.Equal(0.52f, Find("Bar_Speed").transform.localScale.x);
        Assert.Equal("60000", Text("Price"));
        Assert.NotNull(Find("button_buy"));
        Assert.Contains("sound: money", Run("click Shop Buy"));
        Assert.Equal(0, Controller.money);
        Assert.Equal("0", Text("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("player_object_02"));
        Assert.Null(Find("button_buy"));
        Run("click Shop Right", "click Shop Buy");
        Assert.Equal(0, Shop.player_object_03);
        Run("click Shop Right", "click Shop Right", "click Shop Right");
        Assert.Equal(5, Shop.player_object);
        Assert.Null(Find("button_right"));
        Assert.Contains("ad: interstitial asked for", Run("down Escape"));
        Assert.Equal(1, Shop.player_object);
        Assert.Equal("Level_0" + Controller.level, Engine.scene);
    }

    /// <summary>
    /// Track 3, applied through Sound_Update, plays at once and again on the next Boot, so the
    /// choice must be kept across starts.
    /// </summary>
    [Fact]
    public void J14_Music_plays_the_chosen_track_and_keeps_it()
    {
        Boot();
        Sound_Controller.sound = 3;
        Assert.Contains("sound: music_3", Run("click Sound_Controller Sound_Update"));
        Assert.Contains("sound: music_3", Boot());
    }

    /// <summary>
    /// 59990 money plus a total of at least 100 from score 100 covers the 60000 car. The fields
    /// reset by hand before the second Boot mean that music, money, record and the owned car can
    /// only match if they are read back from PlayerPrefs.
    /// </summary>
    [Fact]
    public void J15_Kept_between_starts()
    {
        PlayerPrefs.SetInt("money", 59990);
        Start_Run();
        Score_Controller.score = 100;
        Sound_Controller.sound = 2;
        Run("click Sound_Controller Sound_Update", "click Player Crash", "wait 0.1", "click Canvas_ScoreTable(Clone) MainMenu", "click Canvas_MainMenu Shop", "click Shop Right", "click Shop Buy");
        // A new start: nothing is left in memory.
        Sound_Controller.sound = 1;
        Controller.money = 0;
        Shop.player_object = 1;
        Shop.player_object_02 = 0;
        Assert.Contains("sound: music_2", Boot());
        Assert.Equal(PlayerPrefs.GetInt("money"), (int)Controller.money);
        Assert.True(PlayerPrefs.GetInt("record") >= 100);
        Run("click Canvas_MainMenu Shop", "wait 0.05");
        Assert.Equal(2, Shop.player_object);
        Assert.Null(Find("button_buy"));
    }
}
