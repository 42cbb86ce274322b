// The host that does the part of Unity's player: it builds the game's two scenes in code, runs
// their frames through the stand-in in stubs/UnityEngine, holds the keys it is given and prints
// what the scripts drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        Print();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Do(line);
            Print();
        }
    }

    /// <summary>Registers the two scenes and loads scene 0, the menu, as the game starts.</summary>
    public static void Start()
    {
        Host.Scenes.Clear();
        Host.Scenes.Add(("menu", Menu));
        Host.Scenes.Add(("mainLvl1", Level));
        Host.QuitRequested = false;
        Host.Load(0);
    }

    /// <summary>
    /// "play" and "quit" press the menu's buttons, then run a frame; "seconds [KeyCode ...]" runs
    /// that many seconds of frames holding those keys down.
    /// </summary>
    public static void Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var menu = Host.Objects.Select(o => o.GetComponent<mainMenu>()).FirstOrDefault(m => m != null);
        Host.Keys.Clear();
        switch (words[0])
        {
            case "play":
                menu?.lanceLeJeux();
                Host.Frame();
                break;
            case "quit":
                menu?.fermeLeJeux();
                Host.Frame();
                break;
            default:
                foreach (var key in words.Skip(1)) Host.Keys.Add(Enum.Parse<KeyCode>(key));
                var frames = Math.Round(double.Parse(words[0], CultureInfo.InvariantCulture) / Time.deltaTime);
                for (int i = 0; i < frames && !Host.QuitRequested; i++) Host.Frame();
                break;
        }
    }

    static void Print()
    {
        Console.WriteLine($"scene {Host.Scene}, time {Host.Clock:0.00} s");
        foreach (var label in Host.Labels) Console.WriteLine($"  label: {label}");
        foreach (var o in Host.Objects) Console.WriteLine($"  {o.name} [{o.tag}] at {o.transform.position}");
    }

    static IEnumerable<GameObject> Menu()
    {
        var menu = new GameObject("menu");
        menu.AddComponent<mainMenu>();
        return new[] { menu };
    }

    static IEnumerable<GameObject> Level()
    {
        // Prefabs: never added to the scene, only handed to the scripts that clone them.
        var jam = Body("jam", "Jam", 0, 0);
        jam.AddComponent<jam_collide>();
        jam.AddComponent<Scroll_ground>().moveSpeed = 5;
        var meteor = Body("meteor", "Ennemy", 0, 0);
        meteor.AddComponent<boom3>();
        meteor.AddComponent<Scroll_ground>().moveSpeed = 5;
        var explosion = new GameObject("Explosion");
        explosion.AddComponent<SpriteRenderer>();

        var background = Place("background", "Untagged", 0, 3.08f);
        background.AddComponent<scroll>();
        var ground = Place("ground", "Untagged", 0, 2);
        ground.AddComponent<Scroll_ground>();
        var player1 = Body("player1", "Player", -8, 2);
        player1.AddComponent<playerscript>();
        player1.AddComponent<healing>();
        player1.AddComponent<boom2>().Explosion = explosion;
        var player2 = Body("player2", "Player", -8, -2);
        player2.AddComponent<player2script>();
        player2.AddComponent<healing2>();
        player2.AddComponent<boom2>().Explosion = explosion;
        var jamGen = Place("jam_gen", "Untagged", 0, 0);
        var jams = jamGen.AddComponent<Jam_gen>();
        jams.jam = jam;
        jams.delay = 2;
        var metGen = Place("met_gen", "Untagged", 0, 0);
        var meteors = metGen.AddComponent<met_gen>();
        meteors.meteor = meteor;
        meteors.delay = 3;
        var meteorGen = Place("MeteorGen", "Untagged", 20, 0);
        meteorGen.AddComponent<MeteorGen>().meteor = meteor;
        // Right edge at x -13, left of the ships' range, and high enough for every spawn height.
        var wall = Place("DestructionWall", "DestructionWall", -14, 2);
        wall.AddComponent<BoxCollider2D>().size = new Vector2(2, 30);
        var timer = Place("countdown", "Untagged", 0, 0);
        timer.AddComponent<countdown>();
        return new[] { background, ground, player1, player2, jamGen, metGen, meteorGen, wall, timer };
    }

    static GameObject Place(string name, string tag, float x, float y)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Body(string name, string tag, float x, float y)
    {
        var o = Place(name, tag, x, y);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<BoxCollider2D>();
        return o;
    }
}
