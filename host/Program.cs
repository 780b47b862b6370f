// Starts the game at "Menu" and reads one command a line from standard input (see GameHost.Command).
// Usage: dotnet run --project host [-- --data FOLDER]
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
        GameHost.Boot(data);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!GameHost.Command(line)) break;
        }
        return 0;
    }
}
