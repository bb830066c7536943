using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the player, as `dotnet run --project player` does, and keeps what it
/// prints.
/// </summary>
public static class Play
{
    public static List<string> log = new List<string>();
    public static string dataDir;

    /// <summary>
    /// A new start with an empty data folder, or with the one given (a second start of the same
    /// user).
    /// </summary>
    public static void Boot(string dir = null)
    {
        if (dir == null)
        {
            dir = Path.Combine(Path.GetTempPath(), "advtest-" + Path.GetRandomFileName());
        }
        dataDir = dir;
        log.Clear();
        Host.output = s => log.Add(s);
        Directory.SetCurrentDirectory(RepoRoot());
        Game.Start(dir);
    }

    static string RepoRoot([CallerFilePath] string here = "")
    {
        return Path.GetDirectoryName(Path.GetDirectoryName(here));
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            Game.Run(c);
        }
    }

    public static bool Logged(string text)
    {
        return log.Exists(l => l.Contains(text));
    }

    public static GameObject Row(int row)
    {
        return GameObject.Find(row.ToString());
    }
}
