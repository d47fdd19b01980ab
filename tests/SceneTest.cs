using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared prefs, power statics and time scale, with what the stand-in prints captured, and
/// drives the example's scenes as the example does.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter Printed = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        PlayerPower.Fire = PlayerPower.Beam = PlayerPower.Eye = PlayerPower.Life = false;
        PlayerPower.SlowMo = PlayerPower.Ufo = PlayerPower.Skull = false;
        Time.timeScale = 1f;
        Console.SetOut(Printed);
        Scenes.Register();
    }

    /// <summary>
    /// Builds the scene anew and runs its first frame.
    /// </summary>
    protected static void Load(int level)
    {
        Application.LoadLevel(level);
        Engine.Frame();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static int Count(params string[] names)
    {
        return Engine.Scene.Count(go => names.Contains(go.name));
    }

    protected int Said(string line)
    {
        return Printed.ToString().Split('\n').Count(said => said.Trim() == line);
    }

    protected static void Tap(float y)
    {
        Input.Tap(540f, y);
        Engine.Frame();
    }

    protected static void Press(string button)
    {
        Input.Press(button);
        Engine.Frame();
    }

    protected static void Click(string name)
    {
        Get<Button>(name).onClick.Invoke();
        Engine.Frame();
    }

    /// <summary>
    /// A collision of the two (the player or the ball by default), then a frame.
    /// </summary>
    protected static void Hit(string name, string other = null)
    {
        Touch(true, name, other);
    }

    protected static void Enter(string name, string other = null)
    {
        Touch(false, name, other);
    }

    static void Touch(bool collision, string name, string other)
    {
        Program.Touch(collision, Find(name), Find(other ?? "Player") ?? Find("Ball"));
        Engine.Frame();
    }
}
