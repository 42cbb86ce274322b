/*
 * Checks the game scripts by driving Program.Start and Program.Do and reading what Host holds
 * afterward: the scene name, object positions, clone names and labels. Each test restarts from the
 * menu and presses play, so every live object is rebuilt before its frames run. Time passes only
 * through Program.Do, which turns seconds into frames of 0.02 s. Drop clones the level's own
 * prefabs, so the clones carry the scripts and speeds the generators use.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that no two tests share the stand-in's frames.
public class JobTests
{
    /// <summary>
    /// Gives null when no live object has that name, so a destroyed or not yet spawned object reads
    /// as null.
    /// </summary>
    static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

    static void StartLevel()
    {
        // Load clears objects and coroutines but not Host's frame counter, so Clock keeps growing
        // across tests.
        Program.Start();
        Program.Do("play");
    }

    // A clone of the level's own jam or meteor prefab, put at the given position.
    static GameObject Drop(bool meteor, Vector3 at)
    {
        // The prefabs are never in Host.Objects, so they are reached through the generators'
        // fields.
        var prefab = meteor ? Find("met_gen").GetComponent<met_gen>().meteor : Find("jam_gen").GetComponent<Jam_gen>().jam;
        return GameObject.Instantiate(prefab, at, Quaternion.identity);
    }

    [Fact]
    public void PlayLoadsTheLevel()
    {
        StartLevel();
        Assert.Equal("mainLvl1", Host.Scene);
        Assert.NotNull(Find("player1"));
    }

    [Fact]
    public void QuitEndsTheExample()
    {
        // The menu's quit must set QuitRequested, so Main's loop stops before it reads play and
        // the scene stays the menu.
        Console.SetIn(new StringReader("quit\nplay\n"));
        Program.Main();
        Assert.True(Host.QuitRequested);
        Assert.Equal("menu", Host.Scene);
    }

    [Fact]
    public void ArrowKeysMoveShipOne()
    {
        StartLevel();
        // One second is Math.Round(1 / 0.02) = 50 frames, so moving one unit on each axis means
        // ship one steps 0.02 units a frame.
        Program.Do("1 RightArrow UpArrow");
        Assert.Equal(-7, Find("player1").transform.position.x, 2);
        Assert.Equal(3, Find("player1").transform.position.y, 2);
        Assert.Equal(-8, Find("player2").transform.position.x);
    }

    [Fact]
    public void QDZSMoveShipTwo()
    {
        StartLevel();
        // 0.1 s is 5 frames; ship two goes from (-8, -2) to (-9.5, -0.5), 1.5 units on each axis,
        // so 0.3 units a frame.
        Program.Do("0.1 Q Z");
        Assert.Equal(-9.5, Find("player2").transform.position.x, 2);
        Assert.Equal(-0.5, Find("player2").transform.position.y, 2);
        Assert.Equal(2, Find("player1").transform.position.y);
    }

    [Fact]
    public void ShipsHeldAgainstALimitGoNoFurtherThanOneStepPastIt()
    {
        StartLevel();
        // 8 s is 400 frames, and ship one needs 350 to go from y 2 to -5; the next 22 s, 1100
        // frames, cover its 21-unit crossing to x 8.5 in 1050.
        Program.Do("8 LeftArrow DownArrow D S");
        AssertAt(Find("player1"), -12.5f, -5, 0.02f);
        AssertAt(Find("player2"), 8.5f, -5, 0.3f);
        Program.Do("22 RightArrow UpArrow Q Z");
        AssertAt(Find("player1"), 8.5f, 5, 0.02f);
        AssertAt(Find("player2"), -12.5f, 5, 0.3f);
    }

    static void AssertAt(GameObject ship, float x, float y, float step)
    {
        // A ship may stop past its limit by up to one step, plus 1e-4 for float rounding.
        Assert.InRange(Math.Abs(ship.transform.position.x - x), 0, step + 1e-4);
        Assert.InRange(Math.Abs(ship.transform.position.y - y), 0, step + 1e-4);
    }

    [Fact]
    public void JamGenSpawnsNumberedJamEveryDelay() => AssertSpawnsTwo("4.1", "jam_clone_", "Jam");

    [Fact]
    public void MetGenSpawnsNumberedMeteorsEveryDelay() => AssertSpawnsTwo("6.1", "meteor_clone_", "Ennemy");

    // Two delays and a bit after the start: two numbered clones, the second still at the spawn line.
    static void AssertSpawnsTwo(string seconds, string prefix, string tag)
    {
        StartLevel();
        Program.Do(seconds);
        var second = Find(prefix + 2);
        Assert.NotNull(Find(prefix + 1));
        Assert.Null(Find(prefix + 3));
        Assert.Equal(tag, second.tag);
        Assert.InRange(second.transform.position.x, 19, 20);
        Assert.InRange(second.transform.position.y, -3, 7.5f);
    }

    [Fact]
    public void MeteorGenSpawnsOneMeteorAtStart()
    {
        StartLevel();
        Program.Do("0.1");
        // MeteorGen stands at (20, 0); Assert.Single also fails if it spawned twice in these 5
        // frames.
        var meteor = Assert.Single(Host.Objects, o => o.name == "meteor(Clone)");
        Assert.InRange(meteor.transform.position.x, 19, 20);
        Assert.Equal(0, meteor.transform.position.y);
    }

    [Fact]
    public void BackgroundScrollsAtAnEighthAndWraps()
    {
        StartLevel();
        var background = Find("background");
        Program.Do("1");
        Assert.Equal(-0.125, background.transform.position.x, 3);
        // Set just short of the left limit, one more second takes it across so that it reappears
        // on the right.
        background.transform.position = new Vector3(-11.3f, 3.08f, 0);
        Program.Do("1");
        Assert.InRange(background.transform.position.x, 12.1, 12.3);
        Assert.Equal(3.08, background.transform.position.y, 3);
    }

    [Fact]
    public void GroundScrollsAndWraps()
    {
        StartLevel();
        var ground = Find("ground");
        Program.Do("1");
        Assert.Equal(-1, ground.transform.position.x, 3);
        ground.transform.position = new Vector3(-12.9f, 2, 0);
        Program.Do("0.2");
        Assert.InRange(ground.transform.position.x, 11.2, 11.4);
        Assert.Equal(2, ground.transform.position.y);
    }

    [Fact]
    public void ShipOneScoresJamOnceAndLosesAPointForAMeteor()
    {
        StartLevel();
        var ship = Find("player1");
        HitAndShow(ship, false, "Alex Marlow : 1");
        Assert.Equal(1, ship.GetComponent<healing>().score);
        // A meteor takes ship one from 1 back to 0, while ship two's label stays at 0.
        HitAndShow(ship, true, "Alex Marlow : 0");
        Assert.Contains("Sam Rivet : 0", Host.Labels);
    }

    [Fact]
    public void ShipTwoLosesAPointForAMeteorOnceAndScoresJam()
    {
        StartLevel();
        var ship = Find("player2");
        // Ship two starts at 0, so a meteor first gives -1 and a jam then brings it back to 0.
        HitAndShow(ship, true, "Sam Rivet : -1");
        Assert.Equal(-1, ship.GetComponent<healing2>().score);
        HitAndShow(ship, false, "Sam Rivet : 0");
        Assert.Contains("Alex Marlow : 0", Host.Labels);
    }

    // A jam or meteor dropped onto the ship is gone after a few frames, and the label shows the score.
    static void HitAndShow(GameObject ship, bool meteor, string label)
    {
        var hit = Drop(meteor, ship.transform.position);
        // The clone overlaps the ship on its first frame, and Host removes destroyed objects only
        // at a frame's end, so 5 frames leave room for both.
        Program.Do("0.1");
        Assert.DoesNotContain(hit, Host.Objects);
        Assert.Contains(label, Host.Labels);
    }

    [Fact]
    public void MeteorHitExplodesAtTheShipForOneSecond()
    {
        StartLevel();
        var ship = Find("player2");
        Drop(true, ship.transform.position);
        Program.Do("0.5");
        var explosion = Find("Explosion(Clone)");
        Assert.Equal(ship.transform.position.x, explosion.transform.position.x);
        Assert.Equal(ship.transform.position.y, explosion.transform.position.y);
        Program.Do("0.6");
        Assert.Null(Find("Explosion(Clone)"));
    }

    [Fact]
    public void MeteorIsRemovedAtTheWallAndOnAPlayer()
    {
        StartLevel();
        AssertRemovedOnTheWay(true);
        // A "Player" that keeps no score, so that only boom3 can remove the meteor.
        Find("DestructionWall").tag = "Player";
        AssertRemovedOnTheWay(true);
    }

    [Fact]
    public void JamIsRemovedAtTheWall()
    {
        StartLevel();
        AssertRemovedOnTheWay(false);
    }

    // Dropped at the spawn line at the height of no ship, it is gone once it has crossed the screen.
    static void AssertRemovedOnTheWay(bool meteor)
    {
        var dropped = Drop(meteor, new Vector3(20, 0, 0));
        // 7 s is 350 frames, enough to carry a clone from x 20 past the wall, whose right edge is
        // at x -13.
        Program.Do("7");
        Assert.DoesNotContain(dropped, Host.Objects);
    }

    [Fact]
    public void CountdownShowsSecondsLeftAndGoesToTheMenuAtSixty()
    {
        StartLevel();
        Program.Do("1");
        // One second in, the label shows 59 left; 58.9 s more reach 59.9 s, still in the level,
        // and 0.2 s more pass 60.
        Assert.Contains(Host.Labels, l => float.TryParse(l, out var left) && Math.Abs(left - 59) < 0.01);
        Program.Do("58.9");
        Assert.Equal("mainLvl1", Host.Scene);
        Program.Do("0.2");
        Assert.Equal("menu", Host.Scene);
    }
}
