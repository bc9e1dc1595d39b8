// Does Unity's part: builds a level of every script in src/ and plays it from standard input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Handles into the level that Build makes, static so Line and the tests can reach them; each Build
/// replaces every one of them.
/// </summary>
public static class Play
{
    public static OpenDoor door;
    public static PauseScript pause;
    public static ShootScript shoot;
    public static RotateObject2 spinner;
    public static GameObject target;

    public static void Build()
    {
        // In the stub this clears every object, so an earlier Build's objects drop out of the
        // frame loop; it has to run before anything here is created, or the new objects would be
        // cleared too.
        SceneManager.LoadScene(1);
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<BallCamera>();

        var ball = new GameObject("Ball");
        ball.AddComponent<AudioSource>();
        // With the stub's drag rule, each frame scales the velocity by 1 - 3 × 0.02 = 0.94.
        ball.AddComponent<Rigidbody>().drag = 3;
        var triggers = ball.AddComponent<BallTriggers>();
        triggers.money = 12;
        triggers.sceneMoney = 5;
        shoot = ball.AddComponent<ShootScript>();
        shoot.balle = ball;
        shoot.sonDeTir = new AudioClip { name = "shot" };
        shoot.flechesDeTir = new GameObject("Arrows");
        shoot.texteNbCoupRestants = Add<Text>("Shots");
        shoot.textePuissance = Add<Text>("Power");
        shoot.slider = Add<Slider>("Slider");

        door = Add<OpenDoor>("Door");
        door.porte = door.gameObject;
        door.porte.AddComponent<AudioSource>();
        door.transform.position = Vector3.UnitX;
        door.RotationAxis = new GameObject("Hinge");
        door.PorteKiGrince = new AudioClip { name = "creak" };
        door.Camera1 = camera;
        // It is also tagged MainCamera but starts inactive. Camera.main looks only at active
        // objects, in order of creation, so it finds this camera only while the ball's camera is
        // inactive.
        door.Camera2 = Hidden("Door Camera");
        door.Camera2.tag = "MainCamera";
        door.Camera2.AddComponent<Camera>();
        door.canvas = new GameObject("Canvas");

        pause = Add<PauseScript>("Pause");
        pause.gameObject.tag = "pauseGame";
        pause.loader = pause.gameObject.AddComponent<Loader>();
        pause.Camera = camera;
        pause.PanelGame = new GameObject("PanelGame");
        pause.menuPause = Hidden("MenuPause");
        pause.help = Hidden("Help");
        pause.MoreHelp = Hidden("MoreHelp");
        pause.PanelFin = Hidden("PanelFin");
        pause.ballTriggers = triggers;
        pause.SFX1 = Add<AudioSource>("Music").gameObject;
        pause.SFX2 = Add<AudioSource>("Wind").gameObject;
        pause.SFX3 = Add<AudioSource>("Birds").gameObject;

        Add<RaycastTest>("Sight");
        target = new GameObject("Target");
        // This is 50 units along +Z from the Sight object, which starts at the origin facing +Z.
        // With the default radius of 0.5, a ray straight ahead from the Sight would hit at 49.5.
        target.transform.position = Vector3.UnitZ * 50;
        target.AddComponent<SphereCollider>();
        spinner = Add<RotateObject2>("Spinner");
        Add<Script1>("Lesson");
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    public static void Main()
    {
        Build();
        // The loop ends at the end of input, or once Application.Quit clears isPlaying.
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
        {
            Line(line);
        }
    }

    // One line of input (see the README).
    public static void Line(string line)
    {
        // Keys named on a line are held for every frame that the line runs.
        KeyCode[] keys = [];
        var frames = 1;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // A number is tried first, so numeric words never reach the key or frame cases.
            if (float.TryParse(word, out var value))
            {
                shoot.slider.value = value;
                shoot.SetShotPower();
            }
            else if (Enum.TryParse<KeyCode>(word, out var key))
            {
                keys = [.. keys, key];
            }
            else if (word[0] == 'x' && int.TryParse(word[1..], out var count))
            {
                frames = count;
            }
            else
            {
                // A button's On Click.
                var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                // DeclaredOnly skips inherited members such as StartCoroutine. PauseScript is
                // searched first, so a name that is public on both runs the pause one.
                var button = typeof(PauseScript).GetMethod(word, flags) ?? typeof(ShootScript).GetMethod(word, flags);
                if (button == null)
                {
                    Console.WriteLine($"no button {word}");
                }
                else
                {
                    button.Invoke(button.DeclaringType == typeof(PauseScript) ? pause : shoot, null);
                }
            }
        }
        // An empty line still steps one frame, and "x0" steps none.
        for (var i = 0; i < frames; i++)
        {
            // Keys hold only for this line. So "F x2" followed by an empty line keeps F down for
            // two frames, and GetKeyUp sees it released in the third.
            Engine.Step(keys);
            Console.WriteLine($"time {Time.time:0.00} door {door.transform.position.Z:0.000} shots {shoot.texteNbCoupRestants.text} power {shoot.textePuissance.text} slider {shoot.slider.interactable} menu {pause.menuPause.activeSelf}");
        }
    }
}
