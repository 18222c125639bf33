// The host's part: loads scene 0, then for each input line `KEYS SECONDS` (KeyCode names joined by
// +, or - for none; seconds default to one frame) holds those keys for that many 0.02 s frames,
// releases them and prints what the screen would show. Ends with the input or when the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Host.BuildScene = Scenes.Build;
        Host.Load("0");
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine(Screen());
        }
    }

    public static void Play(string line)
    {
        var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var keys = parts.Length == 0 || parts[0] == "-" ? new KeyCode[0] : parts[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
        var frames = parts.Length > 1 ? Math.Max(1, (int)Math.Round(float.Parse(parts[1], CultureInfo.InvariantCulture) / 0.02f)) : 1;
        foreach (var key in keys) Host.SetKey(key, true);
        for (int i = 0; i < frames && !Host.Quit; i++) Host.RunFrame(0.02f);
        foreach (var key in keys) Host.SetKey(key, false);
    }

    // Each active text, then each active sprite's name and place, with the health bar's width.
    static string Screen()
    {
        var texts = UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.text).Where(t => !string.IsNullOrWhiteSpace(t));
        var sprites = UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Select(s => s.gameObject).Select(g => FormattableString.Invariant(
            $"{g.name} ({g.transform.position.x:0.00}, {g.transform.position.y:0.00})") + (g.name == "HealthBar" ? FormattableString.Invariant($" width {g.transform.localScale.x:0.00}") : ""));
        return string.Join("\n", texts.Concat(sprites)) + "\n";
    }
}
