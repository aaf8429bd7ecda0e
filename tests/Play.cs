using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the example: its scenes, the commands a player types, and what the
/// player then sees or what is saved.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Program.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected int Ads()
    {
        return Output.Split("Heyzap shows an interstitial ad").Length - 1;
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>Lets frames pass until the condition holds, for at most that many seconds.</summary>
    protected static void WaitUntil(Func<bool> condition, float seconds)
    {
        for (int frame = 0; frame < seconds * 60 && !condition(); frame++)
        {
            Run("wait 0.02");
        }
        Assert.True(condition());
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string Label(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static string Anim(string name)
    {
        return Find(name).GetComponent<Animation>().playing;
    }

    protected static float Distance(string a, string b)
    {
        return Vector3.Distance(Find(a).transform.position, Find(b).transform.position);
    }

    /// <summary>Picks the animal, the time of day and the level, and loads the hunt.</summary>
    protected static void Level(string animal = "pig", string time = "day", int level = 0)
    {
        Run("click play", "click " + animal, "click " + time, "click " + level, "wait 1", "click play", "wait 0.02");
    }

    /// <summary>The pig's level 0, played until the archer has taken over from the rider.</summary>
    protected static void RideIn()
    {
        Level();
        Run("click playObjective", "wait 14");
    }
}
