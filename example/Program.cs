// dotnet run --project example -- Lv1
// Plays the level (Lv1 when none is given) and reads commands from standard input, one a line; after each it
// prints the status. The settings are saved in PlayerPrefs.txt, the screenshots go to Screenshots/.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Game.Start(args.Length > 0 ? args[0] : "Lv1", "PlayerPrefs.txt");
        Console.WriteLine(Game.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Game.Do(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.Error.WriteLine(e.Message);
            }
            Console.WriteLine(Game.Status());
        }
        return 0;
    }
}
