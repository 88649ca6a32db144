/*
 * Loads scene 2 (or scene 1 for the spawn test) and checks single components by what they leave in
 * the scene: positions, added forces, animator values and rotations. Each test mixes text commands
 * of the Play base class with asserts, so the order of the commands is the order of events the
 * components see. The spawn test restarts the program once per seed and collects where the hunter
 * appears.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The small components as the simulator (scene 2) and the hunt (scene 1) hold them.</summary>
public class ComponentTests : Play
{
    const string Player = "velociraptorPlayer";

    [Fact]
    public void CarMovesOneUnitPerContactOnceThePlayerCame()
    {
        Do("load 2");
        Assert.False(Get<Renderer>("Car/Body").enabled);
        Do("touch CarZone Meat");
        Assert.Equal(-40, Obj("Car").transform.position.z);
        // Starting from -40, the player's touch and the Meat touch after it each move the car one
        // unit, giving -38; the Meat touch before the player came moved it nothing.
        Do("touch CarZone " + Player, "touch CarZone Meat");
        Assert.Equal(-38, Obj("Car").transform.position.z);
    }

    [Fact]
    public void PushAndSpinOnlyOnTheFirstPlayerContact()
    {
        Do("load 2", "touch Crate Meat");
        Assert.Equal(0, Get<Rigidbody>("Crate").addedForce.y);
        // Of the two player touches only the first counts, so the totals stay at one push of 1400
        // up and one spin of 30000 about x.
        Do("touch Crate " + Player, "touch Crate " + Player);
        Assert.Equal(1400, Get<Rigidbody>("Crate").addedForce.y);
        Assert.Equal(30000, Get<Rigidbody>("Crate").addedTorque.x);
    }

    [Fact]
    public void HintRisesAfterSixSecondsAndGoesAfterTen()
    {
        Do("load 2", "run 5.9");
        Assert.Equal(0, Obj("Canvas/Tutorial0").transform.localPosition.y);
        // One more second passes the six-second mark, and by then the hint has risen to between
        // 200 and 215.
        Do("run 1");
        Assert.InRange(Obj("Canvas/Tutorial0").transform.localPosition.y, 200, 215);
        // 10.1 s in all is past ten seconds, so the hint is destroyed and Obj finds nothing.
        Do("run 3.2");
        Assert.Null(Obj("Canvas/Tutorial0"));
    }

    [Fact]
    public void AnimatorGetsTheSwitchValueEachFrame()
    {
        Do("load 2");
        Assert.Equal(1, Get<Animator>("Model").GetInteger("switch"));
        Get<TestAnim>("Model").value = 4;
        // 0.05 s is three frames at 60 frames a second, which is enough for the new value to reach
        // the animator.
        Do("run 0.05");
        Assert.Equal(4, Get<Animator>("Model").GetInteger("switch"));
    }

    [Fact]
    public void TiltFollowsSineOfTimeAndStopsWhenTimeDoes()
    {
        // load plays the scene's first frame, then 60 more.
        Do("load 2", "run 1");
        double tilt = 0;
        // Frame i brings Time.time to i/60, so the expected angle after 61 frames is the sum of
        // sin(i/60)/30 for i from 1 to 61.
        for (int i = 1; i <= 61; i++) tilt += Math.Sin(i / 60.0) / 30;
        // The last argument compares to 3 decimal places.
        Assert.Equal(tilt, Obj("Rotator").transform.rotation.eulerAngles.x, 3);
        // With timeScale 0, deltaTime is 0 and Time.time stops, so the sum of sines keeps its
        // value through another second of frames.
        Time.timeScale = 0;
        Do("run 1");
        Assert.Equal(tilt, Obj("Rotator").transform.rotation.eulerAngles.x, 3);
    }

    [Fact]
    public void ElementIsPinnedToItsParentsOrigin()
    {
        Do("load 2");
        // Moved off its parent's origin; three frames later it is pinned back there.
        Obj("Canvas/Pinned").transform.localPosition = new Vector3(7, 7, 0);
        Do("run 0.05");
        Assert.Equal(Obj("Canvas").transform.position, Obj("Canvas/Pinned").transform.position);
    }

    [Fact]
    public void HunterSpawnsOnEverySpawnPlaceAcrossSeeds()
    {
        HashSet<Vector3> places = new HashSet<Vector3>();
        for (int seed = 0; seed < 20; seed++)
        {
            // Each seed restarts the program, so Random gives a different choice of spawn place.
            Program.Start(seed);
            Do("load 1");
            places.Add(Obj("Player").transform.position);
        }
        Vector3[] expected = Array.ConvertAll(Get<PlayerSpawn>("Player").spawnPlace, p => p.transform.position);
        // The sets must match exactly: every spawn place is used at least once across the 20
        // seeds, and the hunter never appears anywhere else. Vector3 compares its fields exactly
        // here.
        Assert.Equal(new HashSet<Vector3>(expected), places);
    }
}
