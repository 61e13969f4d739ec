using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game on the engine stand-in with the example's scene builders, from empty prefs.
/// </summary>
public abstract class Play
{
    protected const float Frame = 0.02f;

    protected Play()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(Frame);
    }

    /// <summary>
    /// Taps Startbutton on the menu; the game's scripts start on the next frame.
    /// </summary>
    protected static void StartGame()
    {
        Open("Score");
        Tap("Startbutton");
    }

    protected static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Frame); i > 0; i--)
        {
            Engine.Step(Frame);
        }
    }

    protected static void Tap(string name)
    {
        Touch(Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position));
    }

    protected static void Touch(Vector2 pixel)
    {
        Engine.Touch(pixel);
        Engine.Step(Frame);
    }

    protected static void Press(KeyCode key)
    {
        Engine.Key(key);
        Engine.Step(Frame);
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static List<GameObject> Named(string part)
    {
        return Engine.ActiveObjects.Where(o => o.name.Contains(part)).ToList();
    }

    /// <summary>
    /// The number that the digit objects prefix8 .. prefix1 show; sprite _9 is 0, _0 to _8 are 1 to 9.
    /// </summary>
    protected static string Digits(string prefix, int count = 8)
    {
        return string.Concat(Enumerable.Range(1, count).Reverse().Select(i => Sprite(prefix + i)).Select(s => s[s.Length - 1] == '9' ? '0' : (char)(s[s.Length - 1] + 1)));
    }

    protected static string Sprite(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
    }
}
