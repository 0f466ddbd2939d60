using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: loads a scene, then reads lines from standard input:
//   <object> <method> [argument]   sends that message, as a UI button or a trigger does
//   wait <seconds>                 runs frames for that long
//   load <scene>                   loads a scene
// After each line it prints the Text labels that changed, as "object: text".
public static class Program
{
    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static void Main(string[] args)
    {
        Scenes.Register();
        Host.Load(args.Length > 0 ? args[0] : (object)0);
        Host.Frame();
        PrintLabels();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) continue;
            try
            {
                if (words[0] == "wait") Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture), realTime: true);
                else if (words[0] == "load") Host.Load(words[1]);
                else
                {
                    var target = GameObject.Find(words[0]) ?? throw new ArgumentException("no active object " + words[0]);
                    target.SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
                }
                Host.Frame();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            PrintLabels();
        }
    }

    // A number goes as a number; another object's name hands over its Collider, as a touch does.
    static object Argument(string word)
    {
        if (int.TryParse(word, out int whole)) return whole;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) return number;
        return GameObject.Find(word)?.GetComponent<Collider>() ?? (object)word;
    }

    static void PrintLabels()
    {
        foreach (var label in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (shown.TryGetValue(label, out string text) && text == label.text) continue;
            shown[label] = label.text;
            Console.WriteLine(label.name + ": " + label.text);
        }
    }
}
