// The host's entry point: plays the touch script named on the command line (session.txt by default), one
// command a line, printing each command and the engine's log as it comes.
using System;
using System.IO;

string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "session.txt");
var host = new GameHost();
foreach (string line in File.ReadLines(path))
{
    if (line.Trim() == "" || line.TrimStart().StartsWith("#"))
        continue;
    Console.WriteLine("> " + line);
    try
    {
        host.Play(line);
    }
    catch (ArgumentException e)
    {
        Console.WriteLine("session: " + e.Message);
    }
}
