/*
 * The scenes in build order, built in code as their scene files would hold them: only the objects,
 * tags, components and inspector values the scripts use, each object named after the field that holds
 * it, and each button wired to the "Component.Method" its click calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvdaVia;
using UnityEngine;
using UnityEngine.UI;
using UnityHost;

public static class Scenes
{
    /// <summary>
    /// Maps "Type.Method" to the button that calls it and the call. Each scene build clears it, so
    /// only the current scene's buttons can be tapped, and a second Wire under the same key
    /// replaces the first.
    /// </summary>
    public static readonly Dictionary<string, (Button button, Action click)> Taps = new();

    public static void Register()
    {
        // Registration order is build order, as LoadScene(int) reads it from Engine.Names: Lobby
        // is 0, Tranning 1 and LevelN is N + 1, so index 2 loads Level1.
        Engine.AddScene("Lobby", Lobby);
        Engine.AddScene("Tranning", () => Level(0));
        for (int n = 1; n <= 20; n++)
        {
            // Copied on each pass because the lambda would otherwise capture the single loop
            // variable and build level 21 for every scene.
            int level = n;
            Engine.AddScene("Level" + n, () => Level(level));
        }
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Prefab takes the template out of Engine.Objects, so only spawned copies carrying this tag
    /// are listed, oldest first; Drop relies on that order.
    /// </summary>
    public static List<GameObject> Containers() => Engine.Objects.Where(o => o.CompareTag("contanner")).ToList();

    // A tap on the button wired to "Component.Method"; a hidden or locked button does nothing.
    public static void Tap(string command)
    {
        if (!Taps.TryGetValue(command, out var tap)) Console.WriteLine($"no button calls {command} here");
        else if (!tap.button.interactable || !tap.button.gameObject.activeSelf) Console.WriteLine($"{tap.button.name} cannot be pressed");
        else tap.click();
    }

    // The physics engine's part: the newest container lands on the one below it, or drops into the fail zone.
    public static void Land() => Drop(true);
    public static void Fall() => Drop(false);

    static void Drop(bool land)
    {
        var boxes = Containers();
        // Landing needs the newest container and one under it. The target's scripts get
        // OnTriggerEnter with the newest container's collider, so with three containers the second
        // receives the third's.
        if (boxes.Count < (land ? 2 : 1)) Console.WriteLine(land ? "no container below the newest" : "no container");
        else Engine.Touch(land ? boxes[^2] : Find("FailPort"), boxes[^1].GetComponent<Collider>());
    }

    static void Lobby()
    {
        Taps.Clear();
        Wire(Make<Datas>("Datas", "data"), "DataSaving");
        var levels = Make<LevelManager>("LevelManager");
        // Each public Button field of LevelManager is paired with the public declared instance
        // method in the same position, in the order reflection lists them; Zip stops at the
        // shorter list.
        var buttons = typeof(LevelManager).GetFields().Where(f => f.FieldType == typeof(Button));
        var methods = typeof(LevelManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        foreach (var (field, method) in buttons.Zip(methods)) Wire(levels, method.Name, (Button)field.GetValue(levels));
        var select = Make<SelectLevel>("SelectLevel");
        // Panels and the later upgrade buttons start hidden, as the scene shows them before any
        // script runs.
        select.LevelPanel.SetActive(false);
        foreach (var method in new[] { "SelectorBack", "LobbyPanel_Close", "LobbyPanel_Open" }) Wire(select, method);
        var exit = Make<Exit>("Exit");
        Wire(exit, "ExitGame");
        Wire(exit, "ResetSet");
        var multi = Make<MultiPlayer>("MultiPlayer");
        // NexButton is bound to the script's own Next button, so its visibility and interactable
        // flag are the script's.
        Wire(multi, "NexButton", multi.Next);
        Make<PlayMade>("PlayMade");
        var up = Make<Upgrade>("Upgrade");
        (up.Time1, up.Time2, up.Time3, up.Time4, up.Time5) = (3, 4, 5, 6, 8);
        foreach (var hidden in new[] { up.Button2, up.Button3, up.Button4, up.Button5, up.NoteText }) hidden.SetActive(false);
        Button[] grades = { up.ButtonNO1, up.ButtonNO2, up.ButtonNO3, up.ButtonNO4, up.ButtonNO };
        // Grade1 to Grade4 go to ButtonNO1 to ButtonNO4, and Grade5 goes to ButtonNO.
        for (int i = 0; i < 5; i++) Wire(up, "Grade" + (i + 1), grades[i]);
        Wire(select, "Selector", up.Selectbutton);
        var reward = Make<rewarded>("rewarded");
        // Fill skips script-typed fields, so the link to the Upgrade script is set by hand.
        reward.up = up;
        Wire(reward, "AddRewarded");
        Wire(reward, "AddRewardeds");
        var camera = Obj("Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 2, -10);
        // Fill gives each Transform field its own object, whose position is then set to the
        // camera's place and to two side views.
        var view = Fill(camera.AddComponent<views>());
        view.posMain.position = camera.transform.position;
        view.posBoard.position = new Vector3(-6, 3, -4);
        view.posContanner.position = new Vector3(6, 2, -6);
        foreach (var method in new[] { "Boardview", "Cont", "WorkShop" }) Wire(view, method);
    }

    // Level 0 is "Tranning"; level N asks a quest score of 200 + 100 N and records an IQ of (N + 1) x 100.
    static void Level(int n)
    {
        Taps.Clear();
        // The MainCamera tag lets scripts find this camera by tag; its Animator goes into
        // Shake.anim, and the tests count the triggers recorded on it.
        var camera = Obj("Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 5, -12);
        camera.AddComponent<Camera>();
        camera.AddComponent<Shake>().anim = camera.AddComponent<Animator>();
        var spawnner = Make<Spawnner>("Spawnner", "contain");
        spawnner.Space = KeyCode.Space;
        spawnner.Controller = true;
        spawnner.transform.position = new Vector3(0, 12, 0);
        spawnner.SpawnLocation.position = new Vector3(0, 10, 0);
        // The container template Fill made is taken out of the scene, so it gets no frames and is
        // not counted. Trigger.box points at the template's collider, which Instantiate remaps to
        // each copy's.
        var prefab = Engine.Prefab(spawnner.ContannerPrefab);
        prefab.tag = "contanner";
        var box = prefab.AddComponent<BoxCollider>();
        box.isTrigger = true;
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<Trigger>().box = box;
        prefab.AddComponent<Profiles>();
        Wire(spawnner, "SpawnButton");
        var fail = Make<FailChecker>("FailPort", "FailPort");
        fail.ControlPanel.SetActive(false);
        fail.Retry = KeyCode.R;
        Wire(fail, "Restart");
        Wire(fail, "Level1");
        var quest = Make<Quest>("Quest", "quest");
        quest.WinPanel.SetActive(false);
        quest.PausePanel.SetActive(false);
        // Tranning (n = 0) asks 200, Level1 asks 300 and Level20 asks 2200.
        quest.WineQuest = 200 + 100 * n;
        foreach (var method in new[] { "PausePanels", "PauseResume", "LobbyState" }) Wire(quest, method);
        Make<time>("time");
        var data = Make<DataProvider>("DataProvider");
        data.IQ = (n + 1) * 100;
        Wire(data, "Adder");
    }

    static GameObject Obj(string name, string tag = "Untagged") => new(name) { tag = tag };

    /// <summary>
    /// The object joins Engine.Objects when it is constructed, so this must run after Load has
    /// reset that list.
    /// </summary>
    static T Make<T>(string name, string tag = "Untagged") where T : MonoBehaviour => Fill(Obj(name, tag).AddComponent<T>());

    // Gives each object field of the script, but other scripts, an object named after the field.
    static T Fill<T>(T script) where T : MonoBehaviour
    {
        foreach (var f in typeof(T).GetFields())
        {
            // Only GameObject fields and component fields that are not scripts are filled. A
            // Transform field takes the new object's own Transform, because an added second
            // Transform would not be the one transform returns.
            if (f.FieldType != typeof(GameObject) && (!f.FieldType.IsSubclassOf(typeof(Component)) || f.FieldType.IsSubclassOf(typeof(MonoBehaviour)))) continue;
            var o = Obj(f.Name);
            f.SetValue(script, f.FieldType == typeof(GameObject) ? o : f.FieldType == typeof(Transform) ? o.transform : o.AddComponent(f.FieldType));
        }
        return script;
    }

    static void Wire(MonoBehaviour script, string method, Button button = null)
    {
        // Without a given button, a new active and interactable one is made on an object named
        // after the method.
        button ??= Obj(method).AddComponent<Button>();
        // Only public methods are found, and Invoke passes no arguments, so the method must take
        // none.
        var call = script.GetType().GetMethod(method);
        Taps[script.GetType().Name + "." + method] = (button, () => call.Invoke(script, null));
    }
}
