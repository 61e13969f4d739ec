/*
 * Drives the game's scripts from standard input. It first resets the engine with the prefs file,
 * opens the Score scene and runs one 0.02 s frame. It then reads commands line by line. Tap,
 * touch, key and wait advance whole frames, while focus and show act without stepping. Touch and
 * Key input lasts only until the next Step clears it, so each such command steps right after
 * setting it.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does Unity's part: opens the start menu, then runs the commands typed on standard input, one a
/// line, stepping frames of 0.02 s. Its first argument names the PlayerPrefs file.
/// </summary>
public static class Program
{
    const float Frame = 0.02f;

    public static void Main(string[] args)
    {
        Engine.Reset(args.Length > 0 ? args[0] : "prefs.txt");
        Scenes.Register();
        SceneManager.LoadScene("Score");
        Engine.Step(Frame);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string scene = Engine.SceneName;
            // An empty or all-space line gives no words, so it falls through to the
            // unknown-command branch.
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            // Unity starts a new scene's scripts before it first draws it: a frame of no length.
            if (Engine.SceneName != scene)
            {
                Engine.Step(0f);
            }
        }
    }

    static void Run(string[] words)
    {
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? words[1] : "";
        if (command == "tap" && words.Length == 2)
        {
            // Find sees only active objects that are not destroyed, so an inactive button, or one
            // under an inactive parent, is reported as missing.
            var target = GameObject.Find(argument);
            if (target == null)
            {
                Console.WriteLine("no active object named " + argument);
                return;
            }
            // The object's world position becomes the pixel where the camera shows it, so the
            // touch lands where a player would press.
            Engine.Touch(Camera.main.WorldToScreenPoint(target.transform.position));
            Engine.Step(Frame);
        }
        else if (command == "touch" && words.Length == 3 && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            Engine.Touch(new Vector2(x, y));
            Engine.Step(Frame);
        }
        else if (command == "key" && words.Length == 2 && Enum.TryParse(argument, out KeyCode key))
        {
            Engine.Key(key);
            Engine.Step(Frame);
        }
        else if (command == "wait" && words.Length == 2 && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Rounds to whole frames with round-half-to-even: "wait 1" gives 50 frames, while
            // "wait 0.01" gives 0.5, which rounds to 0. A negative time runs no frames.
            for (int i = (int)Math.Round(seconds / Frame); i > 0; i--)
            {
                Engine.Step(Frame);
            }
        }
        else if (command == "focus" && words.Length == 2 && bool.TryParse(argument, out bool focus))
        {
            // Sent straight to every active script, with no frame stepped.
            Engine.Focus(focus);
        }
        else if (command == "show" && words.Length == 1)
        {
            Console.WriteLine("scene " + Engine.SceneName);
            foreach (var gameObject in Engine.ActiveObjects)
            {
                var renderer = gameObject.GetComponent<SpriteRenderer>();
                var p = gameObject.transform.position;
                string sprite = renderer?.sprite == null ? "" : " " + renderer.sprite.name;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##}{3}", gameObject.name, p.x, p.y, sprite));
            }
        }
        else
        {
            Console.WriteLine("unknown command: " + string.Join(" ", words));
        }
    }
}
