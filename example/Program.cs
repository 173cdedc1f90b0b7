// The game's start, with the host's part played here: it opens the main menu, then takes the player's input a line
// at a time from standard input (see Session.Help) and prints what changes on screen after each line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // profiles and saves go where --data DIR or DRAGONCAVE_DATA points
        string data = args.Length > 1 && args[0] == "--data" ? args[1] : Environment.GetEnvironmentVariable("DRAGONCAVE_DATA");
        if (!string.IsNullOrEmpty(data))
            Application.persistentDataPath = data;

        Console.WriteLine("Dragon cave. Input: " + Session.Help);
        Session session = new Session("MainMenu");
        Engine.Run(0.15f);
        Console.Write(session.Changes());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            Console.Write(session.Do(line));
        }
    }
}
