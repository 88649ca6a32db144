using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComponentTests : Play
{
    // A scene of its own, wired before its objects wake.
    static void Scene(Action build)
    {
        Host.Register(9, build);
        Host.Load(9);
    }

    static GameObject Touching(string name, string tag)
    {
        GameObject go = new GameObject(name, typeof(Collider));
        go.tag = tag;
        return go;
    }

    [Fact]
    public void CarMovesOneUnitPerContactOnceThePlayerCame()
    {
        Scene(() =>
        {
            CarTrigger trigger = new GameObject("Trigger", typeof(CarTrigger)).GetComponent<CarTrigger>();
            trigger.car = new GameObject("Car");
            trigger.carm = new[] { new GameObject("Body", typeof(Renderer)) };
            Touching("Player", "playercat");
            Touching("Rock", "Untagged");
        });
        Assert.False(Get<Renderer>("Body").enabled);
        Do("touch Trigger Rock");
        Assert.Equal(0, Obj("Car").transform.position.z);
        Do("touch Trigger Player", "touch Trigger Rock");
        Assert.Equal(2, Obj("Car").transform.position.z);
    }

    [Fact]
    public void PushAndSpinOnlyOnTheFirstPlayerContact()
    {
        Scene(() =>
        {
            new GameObject("Crate", typeof(Rigidbody), typeof(RotateOnTriggerEnter));
            Touching("Player", "playercat");
            Touching("Rock", "Untagged");
        });
        Do("touch Crate Rock");
        Assert.Equal(0, Get<Rigidbody>("Crate").addedForce.y);
        Do("touch Crate Player", "touch Crate Player");
        Assert.Equal(1400, Get<Rigidbody>("Crate").addedForce.y);
        Assert.Equal(30000, Get<Rigidbody>("Crate").addedTorque.x);
    }

    [Fact]
    public void HintRisesAfterSixSecondsAndGoesAfterTen()
    {
        Scene(() => new GameObject("Hint", typeof(TutorSc)));
        Do("run 5.9");
        Assert.Equal(0, Obj("Hint").transform.localPosition.y);
        Do("run 1");
        Assert.InRange(Obj("Hint").transform.localPosition.y, 200, 215);
        Do("run 3.2");
        Assert.Null(Obj("Hint"));
    }

    [Fact]
    public void AnimatorGetsTheSwitchValueEachFrame()
    {
        Scene(() =>
        {
            GameObject go = new GameObject("Model", typeof(Animator), typeof(TestAnim));
            go.GetComponent<TestAnim>().animator = go.GetComponent<Animator>();
        });
        Do("run 0.05");
        Assert.Equal(1, Get<Animator>("Model").GetInteger("switch"));
        Get<TestAnim>("Model").value = 4;
        Do("run 0.05");
        Assert.Equal(4, Get<Animator>("Model").GetInteger("switch"));
    }

    [Fact]
    public void TiltFollowsSineOfTimeAndStopsWhenTimeDoes()
    {
        Scene(() => new GameObject("Boat", typeof(rotate)));
        Do("run 1");
        double tilt = 0;
        for (int i = 1; i <= 60; i++) tilt += Math.Sin(i / 60.0) / 30;
        Assert.Equal(tilt, Obj("Boat").transform.rotation.eulerAngles.x, 3);
        Time.timeScale = 0;
        Do("run 1");
        Assert.Equal(tilt, Obj("Boat").transform.rotation.eulerAngles.x, 3);
    }

    [Fact]
    public void ElementIsPinnedToItsParentsOrigin()
    {
        Scene(() =>
        {
            new GameObject("Panel").transform.position = new Vector3(3, 4, 0);
            new GameObject("Element", typeof(RectTransform), typeof(CreateOnAwake)).transform.parent = Obj("Panel").transform;
        });
        Obj("Element").transform.localPosition = new Vector3(7, 7, 0);
        Do("run 0.05");
        Assert.Equal(new Vector3(3, 4, 0), Obj("Element").transform.position);
    }

    [Fact]
    public void PlayerSpawnsOnEverySpawnPlaceInTurn()
    {
        HashSet<float> places = new HashSet<float>();
        for (int seed = 0; seed < 20; seed++)
        {
            Host.Reset(seed);
            Scene(() =>
            {
                PlayerSpawn spawn = new GameObject("Player", typeof(PlayerSpawn)).GetComponent<PlayerSpawn>();
                spawn.spawnPlace = new GameObject[3];
                for (int i = 0; i < 3; i++) spawn.spawnPlace[i] = new GameObject("Place" + i);
                for (int i = 0; i < 3; i++) spawn.spawnPlace[i].transform.position = new Vector3(10 * i + 5, 0, 0);
            });
            Do("run 0.05");
            places.Add(Obj("Player").transform.position.x);
        }
        Assert.Equal(new HashSet<float> { 5, 15, 25 }, places);
    }
}
