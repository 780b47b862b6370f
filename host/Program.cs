// Starts the game at "Menu" and reads one command a line from standard input (see GameHost.Command).
// Usage: dotnet run --project host [-- --data FOLDER] [--seed N]
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        int i = Array.IndexOf(args, "--data");
        string data = i >= 0 && i + 1 < args.Length
            ? args[i + 1]
            : Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        Console.WriteLine("host: data folder " + data);
        int s = Array.IndexOf(args, "--seed");
        UnityEngine.Random.Seed = s >= 0 && s + 1 < args.Length ? int.Parse(args[s + 1]) : Environment.TickCount;
        Console.WriteLine("host: seed " + UnityEngine.Random.Seed);
        GameHost.Boot(data);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!GameHost.Command(line)) break;
        }
        return 0;
    }
}
