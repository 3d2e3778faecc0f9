using System;

/// <summary>
/// Starts the game at "Loading" and reads the player's commands from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = "fishing.prefs";
        int? seed = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--prefs")
                prefs = args[i + 1];
            else if (args[i] == "--seed")
                seed = int.Parse(args[i + 1]);
        }
        Player.Boot(prefs, seed);
        string line;
        while ((line = Console.ReadLine()) != null && Player.Do(line))
        {
        }
    }
}
