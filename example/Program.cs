/*
 * Plays the game in a console, doing the engine's part: loads "Lobby", then reads one command a line
 * (a key's name, Component.Method, type Field text, wait seconds, land, fall), runs frames and prints
 * what a player would see change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityHost;

public static class Program
{
    static Dictionary<object, string> shown = new();

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Load("Lobby");
        Run(1, true);
        while (!Engine.Quit && Console.ReadLine() is string line)
        {
            var words = line.Trim().Split(' ', 3);
            int frames = 2;
            if (words[0] == "") continue;
            if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], out var seconds)) frames = Math.Max(1, (int)Math.Round(seconds * 60));
            else if (words[0] == "type" && words.Length > 1 && Scenes.Find(words[1])?.GetComponent<InputField>() is InputField field) field.text = words.Length > 2 ? words[2] : "";
            else if (words[0] == "land") Scenes.Land();
            else if (words[0] == "fall") Scenes.Fall();
            else if (words[0].Contains('.')) Scenes.Tap(words[0]);
            else if (Enum.TryParse(words[0], out KeyCode key)) Engine.Press(key);
            else Console.WriteLine($"unknown command: {line}");
            Run(frames, false);
        }
        if (Engine.Quit) Console.WriteLine("the game quit");
    }

    // Runs the frames (two at least, so that what Update shows has caught up with the command), and one
    // more after a scene load so that its scripts have started.
    static void Run(int frames, bool loaded)
    {
        for (int i = 0; i < frames && !Engine.Quit; i++)
            if (Engine.Frame())
            {
                loaded = true;
                frames = Math.Max(frames, i + 2);
            }
        if (loaded)
        {
            shown.Clear();
            Console.WriteLine($"== {Engine.Scene} ==");
        }
        var boxes = Scenes.Containers();
        var now = Engine.Objects.Except(boxes).ToDictionary(o => (object)o, Describe);
        int sounds = Engine.Objects.Sum(o => o.GetComponent<AudioSource>()?.plays ?? 0);
        if (boxes.Count > 0) now["containers"] = boxes.Count.ToString();
        if (sounds > 0) now["sounds"] = sounds.ToString();
        if (Handheld.vibrations > 0) now["vibrations"] = Handheld.vibrations.ToString();
        foreach (var (key, value) in now)
            if (!shown.TryGetValue(key, out var old) || old != value) Console.WriteLine($"{(key is GameObject o ? o.name : key)}: {value}");
        shown = now;
    }

    static string Describe(GameObject o)
    {
        var parts = new List<string>();
        if (!o.activeSelf) parts.Add("hidden");
        if (o.GetComponent<TMP_Text>() is TMP_Text text) parts.Add($"\"{text.text}\"");
        if (o.GetComponent<InputField>() is InputField field) parts.Add($"\"{field.text}\"");
        if (o.GetComponent<Button>() is Button button) parts.Add(button.interactable ? "can be pressed" : "cannot be pressed");
        if (o.GetComponent<Image>() is Image image) parts.Add(image.color.ToString());
        if (o.GetComponent<Camera>() is Camera camera) parts.Add($"at {o.transform.position}, field of view {camera.fieldOfView}");
        if (o.GetComponent<Animator>() is Animator animator) parts.Add($"{animator.triggers.Count} shakes");
        return parts.Count > 0 ? string.Join(", ", parts) : "shown";
    }
}
