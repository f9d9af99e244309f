/*
 * Builds each scene's objects in code and drives them from console input. Load resets the script,
 * image and button lists and wires the scene's scripts together. Frame calls Start once, then
 * Update, on scripts whose object is active, and switches scene when a script has asked
 * SceneManager for one. Main reads a line, runs the frames owed for the real time that has passed,
 * applies the line through Act and prints Screen's one-line summary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the Unity player's part: sets up the scenes in code and runs their frames.
public class Player
{
    public string Scene;
    public readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
    readonly List<GameObject> Images = new List<GameObject>();
    readonly Dictionary<string, Action> Buttons = new Dictionary<string, Action>();
    readonly HashSet<MonoBehaviour> Started = new HashSet<MonoBehaviour>();

    public Player(string scene)
    {
        Load(scene);
    }

    public static void Main()
    {
        var player = new Player("Menu");
        Console.WriteLine(player.Screen());
        var clock = Stopwatch.StartNew();
        double played = 0;
        string line;
        while (!Application.QuitCalled && (line = Console.ReadLine()) != null)
        {
            // Catches simulated time up with wall time in steps of deltaTime: at 0.02 with one
            // second passed, about 50 frames run. Frames only run when a line arrives, so the game
            // advances in bursts.
            for (; played < clock.Elapsed.TotalSeconds; played += Time.deltaTime)
            {
                player.Frame();
            }
            player.Act(line.Trim());
            Console.WriteLine(player.Screen());
        }
    }

    void Load(string scene)
    {
        // Clears the request that led here; left set, Frame would reload this scene after every
        // frame.
        SceneManager.NextScene = null;
        Scene = scene;
        Scripts.Clear();
        Images.Clear();
        Buttons.Clear();
        if (scene == "Game")
        {
            var controller = Add<GameController>(new GameObject("Controller"));
            controller.ChaosBar = Add<Slider>(new GameObject("ChaosBar"));
            controller.PartyDay = Add<Text>(new GameObject("PartyDay"));
            controller.PointsText = Add<Text>(new GameObject("PointsText"));
            var asistente = Add<Asistente>(new GameObject("Asistente"));
            asistente.Controller = controller.gameObject;
            asistente.TotalProblems = Enumerable.Range(1, 6).Select(i => Image("Problem" + i)).ToList();
            asistente.Fury = Image("Fury");
            var gandalf = Add<Gandalf>(new GameObject("Gandalf"));
            gandalf.Controller = controller.gameObject;
            gandalf.GandalfImg = Image("GandalfImg");
            gandalf.NormalMusic = Image("NormalMusic");
            gandalf.GandalfMusic = Image("GandalfMusic");
            Buttons["problem"] = asistente.ClickProblem;
            Buttons["calm"] = gandalf.KeepCalm;
            return;
        }
        // Any other scene name gets a MenuController on an object of that name; Menu offers play,
        // and every other scene also gets PuntosPantallaFinal with a points Text and a way back.
        var menu = Add<MenuController>(new GameObject(scene));
        if (scene == "Menu")
        {
            Buttons["play"] = menu.PlayGame;
        }
        else
        {
            Add<PuntosPantallaFinal>(menu.gameObject).PointText = Add<Text>(new GameObject("PointText"));
            Buttons["menu"] = menu.BackMenu;
        }
        Buttons["exit"] = menu.ExitGame;
    }

    T Add<T>(GameObject owner) where T : MonoBehaviour, new()
    {
        // Registering is what lets Frame call Start and Update and lets Screen read Text and
        // Slider values; list order sets both the call order and the on-screen order.
        var script = owner.AddComponent<T>();
        Scripts.Add(script);
        return script;
    }

    GameObject Image(string name)
    {
        var image = new GameObject(name);
        Images.Add(image);
        return image;
    }

    public void Frame()
    {
        // Taken once, so a script switched off during this frame's Update still runs, and one
        // switched on waits for the next frame.
        var active = Scripts.Where(script => script.gameObject.activeSelf).ToList();
        // Started.Add is true only the first time, so this both picks and records unstarted
        // scripts; ToList runs that before any Start is called.
        foreach (var script in active.Where(Started.Add).ToList())
        {
            Call(script, "Start");
        }
        foreach (var script in active)
        {
            Call(script, "Update");
        }
        Input.KeyDown = null;
        if (SceneManager.NextScene != null)
        {
            Load(SceneManager.NextScene);
        }
    }

    static void Call(MonoBehaviour script, string method)
    {
        // Finds a public or non-public instance method by name and calls it with no arguments;
        // scripts without one, such as Text and Slider, are skipped.
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }

    // A typed line: the Escape key, a button's click or nothing; then a frame, and the new scene's first one.
    public void Act(string line)
    {
        if (line == "esc")
        {
            Input.KeyDown = KeyCode.Escape;
        }
        else if (Buttons.TryGetValue(line, out var click))
        {
            click();
        }
        else if (line != "")
        {
            Console.WriteLine($"{Scene} has no button '{line}'");
        }
        var scene = Scene;
        Frame();
        // A click that requests a scene gets it loaded at the end of the first frame; the second
        // lets the new scripts run Start, so Screen shows them set up.
        if (Scene != scene)
        {
            Frame();
        }
    }

    public string Screen()
    {
        // Gives, for example, Game | Dia 1 de party | Puntos: 0 | ChaosBar 0 | NormalMusic |
        // [problem] | [calm], with slider values rounded to whole numbers and only active images
        // listed.
        return string.Join(" | ", new[] { Scene }
            .Concat(Scripts.OfType<Text>().Select(text => text.text))
            .Concat(Scripts.OfType<Slider>().Select(slider => $"{slider.gameObject.name} {slider.value:0}"))
            .Concat(Images.Where(image => image.activeSelf).Select(image => image.name))
            .Concat(Buttons.Keys.Select(button => $"[{button}]")));
    }
}
