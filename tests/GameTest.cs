/*
 * Each test gets its own captured console and a cleared GameManager singleton, reset by reflection
 * on its private static field. Tests run one at a time because the console and the scene are
 * shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the host's scenes by typed commands and reads what the stand-ins print.
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    protected bool Printed(string line)
    {
        return output.ToString().Split(Environment.NewLine).Contains(line);
    }

    protected static GameObject Get(string name)
    {
        // Single throws unless exactly one object, active or not, has the name.
        return GameObject.FindObjectsOfType<Transform>(true).Single(t => t.gameObject.name == name).gameObject;
    }
}
