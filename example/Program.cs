using System;

/// <summary>Starts the game at scene 0 and takes one command a line from standard input.</summary>
public static class Program
{
    public static void Main()
    {
        Host.Boot();
        Console.WriteLine("commands: wait S, show, press NAME, enter L, release, quit");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Execute(line, Console.Out))
        {
        }
    }
}
