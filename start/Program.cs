// The start: the engine player's part. It registers the game's scenes, loads the intro cinematic
// until it has played once and "Menu" after it, runs frames and reads the player's commands from
// standard input until "quit" or the end of the input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.RegisterAll();
        EngineHost.LoadScene(PreferenceManager.GetCineMaticHasPlayed() ? "Menu" : "IntroCinematic");
        EngineHost.Frame();
        Console.WriteLine("Commands: click NAME, key KEYCODE [SECONDS], wait SECONDS, screen, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Run(line.Trim())) break;
        }
        return 0;
    }

    // Carries out one command; false on "quit".
    public static bool Run(string command)
    {
        string[] parts = command.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return true;
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        float seconds;
        switch (parts[0].ToLowerInvariant())
        {
            case "quit":
                return false;
            case "screen":
                Console.Write(EngineHost.Describe());
                break;
            case "click":
                string refused = EngineHost.Click(arg);
                if (refused != null) Console.WriteLine(refused);
                EngineHost.Frame();
                break;
            case "key":
                string[] keyArgs = arg.Split(' ');
                KeyCode key;
                if (!Enum.TryParse(keyArgs[0], true, out key))
                {
                    Console.WriteLine("unknown key " + keyArgs[0]);
                    break;
                }
                if (keyArgs.Length < 2 || !float.TryParse(keyArgs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) seconds = 0.5f;
                EngineHost.PressKey(key, seconds);
                break;
            case "wait":
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) EngineHost.RunSeconds(seconds);
                else Console.WriteLine("wait takes seconds");
                break;
            default:
                Console.WriteLine("unknown command " + parts[0]);
                break;
        }
        return true;
    }
}
