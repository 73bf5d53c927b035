using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install: no saved data, signed out, ads ready, at the Menu.</summary>
public abstract class Play
{
    protected Play() {
        Environment.SetEnvironmentVariable("ADS", null);
        Environment.SetEnvironmentVariable("PLAYGAMES", null);
        PlayerPrefs.DeleteAll();
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
        Program.Launch();
    }

    protected static T Get<T>(string name) {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Text(string name) {
        return Get<UnityEngine.UI.Text>(name).text;
    }

    protected static string Icon(string name) {
        return Get<UnityEngine.UI.Image>(name).sprite.name;
    }

    /// <summary>An achievement's progress as the Play Games list shows it.</summary>
    protected static double Achievement(string id) {
        var line = Printed(Social.ShowAchievementsUI).Split('\n').FirstOrDefault(l => l.Trim().StartsWith(id + ":"));
        return line == null ? 0 : double.Parse(line.Split(':')[1]);
    }

    /// <summary>What the game prints while it runs the action.</summary>
    protected static string Printed(Action action) {
        var was = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try {
            action();
        } finally {
            Console.SetOut(was);
        }
        return output.ToString();
    }
}
