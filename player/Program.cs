using System;
using System.IO;
using UnityEngine;
using Civilization.Launch;

/// <summary>
/// The host: plays the Unity player's part. It sets the engine's folders, creates the launcher,
/// runs frames in real time until the launcher is done (or for the frame count given as the first argument)
/// and prints the log.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string root = FindRoot();
        string persistent = Environment.GetEnvironmentVariable("PLAYER_PERSISTENT_DATA") ?? Path.Combine(root, "player", "bin", "persistent");
        EngineHost.SetFolders(Path.Combine(root, "Assets"), persistent);
        int maxFrames = args.Length > 0 ? int.Parse(args[0]) : 600;

        Launcher launcher = new GameObject("Launcher").AddComponent<Launcher>();
        int frame = 0;
        while (frame < maxFrames && !launcher.IsDone && !EngineHost.QuitRequested)
        {
            EngineHost.RunFrame(1f / 30f);
            System.Threading.Thread.Sleep(33);
            frame++;
        }
        EngineHost.Quit();

        Console.WriteLine("---- " + Application.persistentDataPath + "/System.Log after " + frame + " frames ----");
        using (FileStream fs = new FileStream(Application.persistentDataPath + "/System.Log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (StreamReader reader = new StreamReader(fs))
        {
            Console.Write(reader.ReadToEnd());
        }
        return launcher.IsDone ? 0 : 1;
    }

    private static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Civilization.sln")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir ?? Environment.CurrentDirectory;
    }
}
