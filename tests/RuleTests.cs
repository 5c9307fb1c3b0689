/*
 * Checks the boundaries that the job tests rest on, using the same reset base class and host
 * commands. Each case sets one input, waits a short step and reads back the result.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules that the jobs rest on, at their boundaries and branches.
public class RuleTests : Game
{
    /// <summary>
    /// The rows pair a distance just at and just above 200, 800 and 2000. The one at each limit
    /// expects tier 1 and the one above expects 2, 5 or 8.
    /// </summary>
    [Theory]
    [InlineData(200, 1)]
    [InlineData(201, 2)]
    [InlineData(800, 1)]
    [InlineData(801, 5)]
    [InlineData(2000, 1)]
    [InlineData(2001, 8)]
    public void Vehicles_turn_random_tier_by_distance(float distance, int tier)
    {
        Boot();
        GameObject car = Find("Vehicle_Marker").GetComponent<Vehicles_Child>().@object[0];
        Distance_Controller.distance = distance;
        Vehicles_Parent vehicle = Object.Instantiate(car).GetComponent<Vehicles_Parent>();
        Run("wait 0.02");
        Assert.Equal(tier, vehicle.turn_random);
    }

    /// <summary>
    /// Positions 1 and 2 get st and nd. Position 3 is expected with th, as the 12th in J9 is.
    /// </summary>
    [Theory]
    [InlineData(1, "1st")]
    [InlineData(2, "2nd")]
    [InlineData(3, "3th")]
    public void Position_suffix(int position, string text)
    {
        Boot();
        Run("click Canvas_MainMenu Shop", "click Shop Close");
        Position_Controller.position = position;
        Run("wait 0.02");
        Assert.Equal(text, Text("Position"));
    }

    /// <summary>
    /// A block put 20 ahead of a challenger must, within 0.5 s, move its x_target off lane_02 to
    /// one of the block's three free lanes. Free lanes are numbered 1 to 4, so lane l maps to
    /// lanes[l - 1]. Two seconds later the challenger is exactly on that lane.
    /// </summary>
    [Fact]
    public void Road_block_gives_an_entering_challenger_a_free_lane()
    {
        Boot();
        Run("click Canvas_MainMenu Shop", "click Shop Close", "wait 1.1");
        Challenger challenger = Engine.Live<Challenger>().First();
        RoadBlock_Creator creator = Find("RoadBlock_Creator").GetComponent<RoadBlock_Creator>();
        RoadBlock block = Object.Instantiate(creator.@object[2]).GetComponent<RoadBlock>();
        block.transform.position = challenger.transform.position + new Vector3(0, 0, 20);
        float[] lanes = { creator.position_01, creator.position_02, creator.position_03, creator.position_04 };
        Run("wait 0.5");
        Assert.NotEqual(challenger.lane_02, challenger.x_target);
        Assert.Contains(challenger.x_target, new[] { block.free_lane_option_01, block.free_lane_option_02, block.free_lane_option_03 }.Select(l => lanes[l - 1]));
        Run("wait 2");
        Assert.Equal(challenger.x_target, challenger.transform.position.x);
    }

    /// <summary>
    /// The road block pool holds 4 at start, 6 after 10.1 s and 12 after 40.1 s. A moving block set
    /// just short of x_right and heading right must turn within 0.1 s and then lie left of x_right.
    /// </summary>
    [Fact]
    public void Road_block_pool_grows_and_moving_blocks_sway_within_their_bounds()
    {
        Boot();
        RoadBlock_Creator creator = Find("RoadBlock_Creator").GetComponent<RoadBlock_Creator>();
        Assert.Equal(4, creator.object_qty);
        Run("wait 10.1");
        Assert.Equal(6, creator.object_qty);
        Run("wait 30");
        Assert.Equal(12, creator.object_qty);

        RoadBlock_Moving block = Object.Instantiate(creator.@object[2]).GetComponent<RoadBlock_Moving>();
        Run("wait 0.02");
        Assert.InRange(block.obj.transform.localPosition.x, block.x_left, block.x_right);
        block.obj.transform.localPosition = new Vector3(block.x_right - 0.01f, 0, 0);
        block.right = true;
        Run("wait 0.1");
        Assert.False(block.right);
        Run("wait 0.2");
        Assert.True(block.obj.transform.localPosition.x < block.x_right);
    }
}
