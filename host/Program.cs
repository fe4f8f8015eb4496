// The start of the game: `dotnet run --project host [DATA_DIR]` (or GAME_DATA) loads `splash` and reads
// typed commands, one a line, printing what each shows.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        string dataDir = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA") ?? "data";
        HostSession session = new HostSession(dataDir);
        string line;
        while (!session.Quit && (line = Console.ReadLine()) != null)
        {
            string output = session.Run(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
        session.Run("quit");
    }
}
