/*
 * Drives the bici scene with typed key lines and checks the ride: lives, clock and points, speed
 * and steering, the road laid out by the seeded random generator, cyclists and pedestrians at a
 * crossing, and the screen each way of finishing shows. Each test starts through Bici, which
 * resets the static life count before loading, because static fields outlive Engine.Load. Frame
 * counts are read as 50 to a second, as the gap check at the end of the road test shows.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BiciTests : Play
{
    // seeds: the first road part with its obstacle, with its crossing kept (pedestrians walking left), with the crossing removed
    const int obstacle = 0, crossing = 5, clear = 3;

    static CycleController Cycle => Find<CycleController>();
    static float Speed => Cycle.GetComponent<Rigidbody2D>().velocity.magnitude;
    /// <summary>
    /// Indices 0 to 7 of the cycle's screens that are active, in order; for example { 0, 7 } when
    /// screens 0 and 7 are up.
    /// </summary>
    static int[] Screens => Enumerable.Range(0, 8).Where(i => Cycle.screens[i].activeSelf).ToArray();

    static void Bici(int seed)
    {
        // Without this reset a test would start with whatever lives the previous test left, since
        // Engine.Load keeps static fields.
        CycleController.vidas = 4;
        Load("bici", seed);
    }

    [Fact]
    public void FirstPlayTakesALifeAndWaitsForUpArrow()
    {
        Bici(obstacle);
        // After 50 idle frames the first play has taken one life of four, screen 0 is up and the
        // clock still reads 2:00 without UpArrow.
        Lines("- x50");
        Assert.Equal(3, CycleController.vidas);
        Assert.Equal(new[] { 0 }, Screens);
        Assert.Equal("2:00", Cycle.txtTime.text);
        // Riding 200 frames into the seed-0 obstacle ends the ride; a click's own frame loads the
        // scene at its end, so the extra "-" frame runs Start in the new scene before the checks.
        Lines("UpArrow x200", "click reLoadLevel", "-");
        Assert.Equal(2, CycleController.vidas);
        Assert.Empty(Screens);
        // loadLevel brings the count back so that the new scene again reads 3 after its first
        // frame.
        Lines("click loadLevel bici", "-");
        Assert.Equal(3, CycleController.vidas);
        // With no lives left, reLoadLevel starts over as on a first play: 3 lives and screen 0.
        CycleController.vidas = 0;
        Lines("click reLoadLevel", "-");
        Assert.Equal(3, CycleController.vidas);
        Assert.Equal(new[] { 0 }, Screens);
    }

    [Fact]
    public void UpArrowSpeedsUpToMaxDownArrowBrakesToAStopArrowsSteer()
    {
        Bici(clear);
        Lines("UpArrow x150");
        // 150 frames of UpArrow reach the top speed of about 5, with the riding sound at full
        // volume.
        Assert.InRange(Speed, 4.99f, 5.06f);
        Assert.InRange(Cycle.cycleSound.volume, 0.99f, 1.01f);
        // The idle frame lets go of UpArrow before 40 frames of braking bring both speed and
        // volume to exactly 0.
        Lines("-", "DownArrow x40");
        Assert.Equal(0, Speed);
        Assert.Equal(0, Cycle.cycleSound.volume);
        float x = Cycle.transform.position.x;
        // 30 frames of riding come first so steering is checked while moving; 10 frames with
        // LeftArrow must carry the bike more than 0.1 left.
        Lines("UpArrow x30", "UpArrow LeftArrow x10");
        Assert.True(Cycle.transform.position.x < x - 0.1f);
        x = Cycle.transform.position.x;
        Lines("UpArrow RightArrow x10");
        Assert.True(Cycle.transform.position.x > x + 0.1f);
    }

    [Fact]
    public void ClockRunsDownFromTwoMinutesWhilePointsRise()
    {
        Bici(clear);
        // One UpArrow frame starts the clock; 3000 idle frames are 60 seconds, after which the
        // clock reads 0:59 and the points 60.
        Lines("UpArrow", "- x3000");
        Assert.Equal("0:59", Cycle.txtTime.text);
        Assert.Equal("60", Cycle.txtPuntos.text);
        // 3010 more frames pass the full 6000, so the clock reads 0 and screen 7 joins screen 0.
        Lines("- x3010");
        Assert.Equal("0", Cycle.txtTime.text);
        Assert.Equal(new[] { 0, 7 }, Screens);
    }

    [Fact]
    public void SpeedometerAndCameraFollowTheBike()
    {
        Bici(clear);
        Lines("UpArrow x80");
        var velocimeter = Find<VelocimeterController>();
        // The needle turns 240 degrees over speeds 0 to 5 from a start of 120, so speed 2.5 gives
        // 240; the text is the speed times 5 cut to an int, so speed 5 shows "25".
        Assert.Equal(120 + Speed / 5 * 240, velocimeter.needle.transform.localEulerAngles.z, 3);
        Assert.Equal("" + (int)(Speed * 5), velocimeter.GetComponent<Text>().text);
        // The camera stays between 2.9 and 3 units above the bike.
        Assert.InRange(Find<CameraFollowY>().transform.position.y - Cycle.transform.position.y, 2.9f, 3);
    }

    [Fact]
    public void RoadIsThreeRandomPartsAndCyclistsComeEveryThreeOrSixSeconds()
    {
        Bici(obstacle);
        // Seed 0 builds the obstacle variant of the first part.
        Assert.True(Shown("tramo1b(Clone)"));
        Bici(clear);
        // Seed 3 places the three parts at heights 0, 23.01 and 69.03.
        Assert.Equal(new[] { 0, 23.01f, 69.03f }, new[] { "tramo1(Clone)", "tramo2(Clone)", "tramo3(Clone)" }.Select(n => GameObject.Find(n).transform.position.y));
        Lines("UpArrow");
        var seen = new HashSet<ciclistaController>();
        var frames = new List<int>();
        for (int frame = 1; frames.Count < 4; frame++)
        {
            Lines("-");
            // seen.Add is true only for a cyclist not seen before, so each one is logged once, at
            // the frame it first appears.
            foreach (var c in Object.FindObjectsOfType<ciclistaController>().Where(seen.Add))
            {
                frames.Add(frame);
                Assert.Equal(-0.8f, c.transform.position.x, 1);
            }
        }
        // The first cyclist comes about 300 frames, six seconds, after the start.
        Assert.InRange(frames[0], 300, 302);
        // Gaps are divided by 50 with integer division, so 150 to 199 frames count as 3 seconds
        // and 300 to 349 as 6.
        Assert.All(frames.Zip(frames.Skip(1), (a, b) => (b - a) / 50), seconds => Assert.Contains(seconds, new[] { 3, 6 }));
    }

    [Fact]
    public void CyclistsStopAtACrossingGoOnWhenItClearsAndGoAtTheDestroyer()
    {
        Bici(crossing);
        // 400 frames after starting, the cyclist has halted at the crossing and the road generator
        // has stopped spawning.
        Lines("UpArrow", "- x400");
        var cyclist = Find<ciclistaController>();
        Assert.True(cyclist.stopped);
        Assert.True(Find<roadGenerator>().stoppedSpawner);
        Lines("- x300");
        // 300 more frames bring no second cyclist while spawning is held.
        Assert.Single(Object.FindObjectsOfType<ciclistaController>());
        // The rider closes in, stops and brakes; 150 frames later the crossing has cleared, the
        // cyclist moves again and spawning resumes.
        Lines("UpArrow x80", "-", "DownArrow x30", "- x150");
        Assert.False(cyclist.stopped);
        Assert.False(Find<roadGenerator>().stoppedSpawner);
        Lines("- x500");
        // After 500 more frames the cyclist is destroyed, which makes the implicit bool of Object
        // false.
        Assert.False(cyclist);
    }

    [Fact]
    public void StoppingNearACrossingLetsItsPedestriansCrossAndTheFirstOutRemovesIt()
    {
        Bici(crossing);
        var walkers = Object.FindObjectsOfType<peatonController>();
        Assert.Equal(4, walkers.Length);
        // Seed 5 starts all four pedestrians right of x 0.
        Assert.All(walkers, p => Assert.True(p.transform.position.x > 0));
        Lines("UpArrow", "- x400");
        Assert.All(walkers, p => Assert.False(p.crossing));
        Lines("UpArrow x80", "-", "DownArrow x30");
        // Stopping near the crossing sets every pedestrian crossing, with its animator on.
        Assert.All(walkers, p => Assert.True(p.crossing && p.anim.enabled));
        Lines("- x150");
        // 150 frames later the crossing object is gone, and 200 more remove the pedestrians as
        // well.
        Assert.False(Find<pasoController>());
        Lines("- x200");
        Assert.Empty(Object.FindObjectsOfType<peatonController>());
        Bici(crossing);
        // A second run with 90 frames of UpArrow and no idle frame before braking also ends with
        // no cyclist and no crossing.
        Lines("UpArrow x90", "DownArrow x30", "- x150");
        Assert.Empty(Object.FindObjectsOfType<ciclistaController>());
        Assert.False(Find<pasoController>());

        Bici(1);
        // Seed 1 gives pedestrians that start left of x 0 and walk right.
        Assert.All(Object.FindObjectsOfType<peatonController>(), p => Assert.True(p.goinRight && p.transform.position.x < 0));
        Bici(clear);
        Assert.False(Find<pasoController>());
        // With the crossing removed, neither its controller nor a BoxCollider2D on pasopeaton
        // remains.
        Assert.Null(GameObject.Find("pasopeaton").GetComponent<BoxCollider2D>());
    }

    [Theory]
    [InlineData(clear, "UpArrow x20|LeftArrow x60|DownArrow x30|- x500", 1)]
    [InlineData(obstacle, "UpArrow x200", 2)]
    [InlineData(crossing, "UpArrow x200", 3)]
    [InlineData(clear, "UpArrow x400", 4)]
    [InlineData(clear, "UpArrow x50|UpArrow RightArrow x100", 5)]
    [InlineData(clear, "UpArrow x280|-|DownArrow x15|- x330|UpArrow x400", 6)]
    public void EachEndOfTheRideShowsItsScreen(int seed, string lines, int screen)
    {
        Bici(seed);
        // Each row gives a seed and its input lines joined by |; every way of finishing leaves
        // screen 0 plus its own screen, with time stopped at scale 0.
        Lines(lines.Split('|'));
        Assert.Equal(new[] { 0, screen }, Screens);
        Assert.Equal(0, Time.timeScale);
    }
}
