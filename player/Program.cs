using System;
using System.IO;

/// <summary>
/// The start: plays the engine's part from the commands in FILE, or standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Runner runner = new Runner(Console.WriteLine);
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            runner.Run(line);
        }
    }
}
