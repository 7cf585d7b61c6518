/*
 * Base for the game's tests: each test gets a fresh example host with cleared prefs, captured
 * console output and running time. Tests drive it with host commands, direct scene loads and
 * single frames of 1/60 s.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example host afresh for each test, with its prefs cleared and time running.</summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        // PlayerPrefs reads this variable on every access, so it must be set before DeleteAll,
        // which then clears this temporary file.
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        MenuManager.isPause = false;
        // timeScale is static and scales every frame's deltaTime, so a 0 left by an earlier test
        // would freeze this one.
        Time.timeScale = 1;
        Console.SetOut(output);
        Program.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    protected static void Load(string scene) => PlayerLoop.LoadScene(scene);

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    protected static List<EnemyHealth> Enemies() =>
        PlayerLoop.Live().Select(o => o.GetComponent<EnemyHealth>()).Where(e => e != null).ToList();

    protected static void WaitUntil(Func<bool> done, float seconds)
    {
        // Runs at most seconds × 60 frames (5 s gives 300) and stops once done holds. The assert
        // fails if it never does.
        for (int i = 0; i < seconds * 60 && !done(); i++) PlayerLoop.Frame(1 / 60f);
        Assert.True(done());
    }
}
