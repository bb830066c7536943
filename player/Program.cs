using System;

/// <summary>
/// dotnet run --project player [-- --data DIR]: starts the game, then reads one command a line
/// from standard input until quit or the end of input.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string dataDir = "data";
        for (int i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--data")
            {
                dataDir = args[i + 1];
            }
        }

        Game.Start(dataDir);

        string line;
        while (!Game.quit && (line = Console.ReadLine()) != null)
        {
            Game.Run(line);
        }
        Game.Leave();
        return 0;
    }
}
