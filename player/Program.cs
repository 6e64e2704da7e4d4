using System;

/// <summary>
/// The start: `dotnet run --project player [-- --save FOLDER]`, then one command a line on
/// standard input (tap NAME, slide NAME VALUE, touch X Y, drag X Y, release, wait SECONDS, screen, quit).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string saveFolder = "saves";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--save") saveFolder = args[i + 1];
        }
        GameHost.Boot(saveFolder);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string shown = GameHost.Run(line);
            if (shown == "quit") return;
            if (shown != null) Console.WriteLine(shown);
        }
        GameHost.Quit();
    }
}
