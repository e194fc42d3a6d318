using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Plays the engine's part: loads the splash scene, steps 60 frames a game second and presses
/// the keys read from standard input, one a line: "&lt;game seconds&gt; &lt;KeyCode&gt;".
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60;
        List<KeyValuePair<float, KeyCode>> keys = Console.IsInputRedirected ? ReadKeys() : new List<KeyValuePair<float, KeyCode>>();
        Scenes.Register();
        Engine.Load("splash");
        int next = 0;
        for (int frame = 1; frame <= Math.Round(seconds / Engine.FrameTime); frame++)
        {
            while (next < keys.Count && keys[next].Key <= frame * Engine.FrameTime + 0.0001f)
            {
                Input.PressKey(keys[next++].Value);
            }
            Engine.Step();
            if (frame % 60 == 0)
            {
                Debug.Log(string.Join(" | ", Engine.ActiveObjects.Select(Show)));
            }
        }
    }

    static List<KeyValuePair<float, KeyCode>> ReadKeys()
    {
        List<KeyValuePair<float, KeyCode>> keys = new List<KeyValuePair<float, KeyCode>>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float time) && Enum.TryParse(parts[1], out KeyCode key))
            {
                keys.Add(new KeyValuePair<float, KeyCode>(time, key));
            }
            else
            {
                Console.WriteLine("skipped key line: \"" + line + "\"");
            }
        }
        return keys.OrderBy(k => k.Key).ToList();
    }

    // An unflipped sprite faces left, as vodoomies does before its first turn to the right.
    static string Show(GameObject gameObject)
    {
        Vector3 position = gameObject.transform.position;
        string facing = gameObject.transform.localScale.x < 0 ? "right" : "left";
        return string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.0}, {2:0.0}) {3}", gameObject.name, position.x, position.y, facing);
    }
}
