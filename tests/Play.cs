using System.Collections.Generic;
using UnityEngine;
using UnityHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game and loads its scene as the example program does; the engine's state is static.
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.Quit = false;
        Scenes.Register();
    }

    protected static void Open(string scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < seconds * 60; i++) Engine.Frame();
    }

    protected static void Tap(string command)
    {
        Scenes.Tap(command);
        Engine.Frame();
    }

    protected static T Get<T>(string name) => Scenes.Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Scenes.Find(name).activeSelf;
    protected static List<GameObject> Containers => Scenes.Containers();
}
