/*
 * xUnit facts that build a level through Scenes and UnityHost.Engine, drive it with key presses,
 * button taps, landings, falls and frames, and check what the game scripts then show: score,
 * containers, camera shakes, panels, time scale, timer text and saved progress. PlayerPrefs,
 * Time.timeScale and Handheld.vibrations are static and outlive a scene load. So a test that needs
 * a saved value writes it before Open, and the landing test compares vibrations against the count
 * it read first.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityHost;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void SpaceAndSpawnButtonStackContainersWhileControllerIsOn()
    {
        // A Space press and a button tap each add a container and a camera shake; after both, the
        // score is 100 and the field of view is 70.
        Open("Level1");
        var spawnner = Get<Spawnner>("Spawnner");
        Engine.Press(KeyCode.Space);
        Engine.Frame();
        Tap("Spawnner.SpawnButton");
        Engine.Frame();
        Assert.Equal(100, spawnner.score);
        Assert.Equal("Score: 100", spawnner.Score.text);
        Assert.Equal(2, Containers.Count);
        Assert.Equal(spawnner.SpawnLocation.position, Containers[1].transform.position);
        Assert.Equal(4, spawnner.Holder.transform.position.y);
        Assert.Equal(spawnner.Holder.transform.position, spawnner.LR.positions[1]);
        Assert.Equal(new[] { "shake", "shake" }, Get<Animator>("Camera").triggers);
        Assert.Equal(70, Get<Camera>("Camera").fieldOfView);

        // With Controller off, neither input adds a container or score; this is checked without
        // running a frame.
        spawnner.Controller = false;
        Engine.Press(KeyCode.Space);
        Tap("Spawnner.SpawnButton");
        Assert.Equal(100, spawnner.score);
        Assert.Equal(2, Containers.Count);
    }

    [Fact]
    public void UpgradedScoreAndStabilityCarryIntoLevels()
    {
        // Values saved before the level opens carry in: the score becomes 70 and the first
        // container's stability is about 67.
        PlayerPrefs.SetFloat("score", 70);
        PlayerPrefs.SetFloat("sty", 67);
        Open("Level1");
        Tap("Spawnner.SpawnButton");
        Assert.Equal(70, Get<Spawnner>("Spawnner").score);
        Assert.InRange(Containers[0].GetComponent<Profiles>().stability, 66.9f, 67);
    }

    [Fact]
    public void ContainerInFailZoneStopsTheLevelAndRetryReloads()
    {
        Open("Level3");
        // A collider that is not a container leaves the fail panel hidden; a falling container
        // shows it, stops the spawner and slows time to 0.2.
        Engine.Touch(Scenes.Find("FailPort"), new GameObject("Ball").AddComponent<BoxCollider>());
        Assert.False(Shown("ControlPanel"));
        Tap("Spawnner.SpawnButton");
        Scenes.Fall();
        Engine.Frame();
        Assert.True(Shown("ControlPanel"));
        Assert.False(Shown("WinPanel"));
        Assert.False(Get<Spawnner>("Spawnner").Controller);
        Assert.Equal(0.2f, Time.timeScale);

        // Despite its name, Level1 reloads the current level and restores normal time, while R and
        // Restart both go to Tranning.
        Tap("FailChecker.Level1");
        Assert.Equal("Level3", Engine.Scene);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame();
        Tap("Spawnner.SpawnButton");
        Scenes.Fall();
        Engine.Frame();
        Engine.Press(KeyCode.R);
        Engine.Frame();
        Assert.Equal("Tranning", Engine.Scene);
        Open("Level2");
        Tap("FailChecker.Restart");
        Assert.Equal("Tranning", Engine.Scene);
    }

    [Fact]
    public void ReachingTheQuestWinsThenPauseResumeAndLobby()
    {
        Open("Tranning");
        // Tranning asks 200, so four taps win within five seconds: the win panel is up, the
        // control panel down and time stopped.
        for (int i = 0; i < 4; i++) Tap("Spawnner.SpawnButton");
        Wait(5);
        Assert.True(Shown("WinPanel"));
        Assert.False(Shown("ControlPanel"));
        Assert.False(Get<Spawnner>("Spawnner").Controller);
        Assert.Equal(0, Time.timeScale);

        Tap("Quest.PausePanels");
        var quest = Get<Quest>("Quest");
        Assert.True(Shown("PausePanel"));
        Assert.Equal("Quest: 200 ", quest.quest.text);
        Assert.Equal("Score: 200 ", quest.Score.text);
        Scenes.Tap("Quest.PauseResume");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Tap("Quest.LobbyState");
        Assert.Equal("Lobby", Engine.Scene);
    }

    [Fact]
    public void QuestProgressFollowsTheScoreEveryFiveSeconds()
    {
        // Level1 asks 300: one container shows 50 progress after the five-second check, and six
        // reach the win.
        Open("Level1");
        Tap("Spawnner.SpawnButton");
        Wait(5);
        Assert.Equal(50, Get<Quest>("Quest").Progessar);
        Assert.False(Shown("WinPanel"));
        Assert.Equal(1, Time.timeScale);
        for (int i = 0; i < 5; i++) Tap("Spawnner.SpawnButton");
        Wait(5);
        Assert.True(Shown("WinPanel"));
    }

    [Fact]
    public void TimerRunsOnlyWhileTheSpawnerDoes()
    {
        Open("Level1");
        // Three seconds show "Time: 3", and the text stays fixed once a container has fallen.
        Wait(3);
        var text = Get<TMP_Text>("Times");
        Assert.Equal("Time: 3", text.text);
        Tap("Spawnner.SpawnButton");
        Scenes.Fall();
        Engine.Frame();
        string stopped = text.text;
        Wait(10);
        Assert.Equal(stopped, text.text);
    }

    [Fact]
    public void LandingShakesPlaysVibratesAndEndsTheTrigger()
    {
        Open("Level1");
        Tap("Spawnner.SpawnButton");
        Tap("Spawnner.SpawnButton");
        var (below, newest) = (Containers[0], Containers[1]);
        int vibrations = Handheld.vibrations;
        // Landing the newest container on the one below adds a third shake, one sound from the
        // lower container and one vibration. The lower container's trigger ends after 0.7 s, while
        // the newest keeps its own.
        Scenes.Land();
        Engine.Frame();
        Assert.Equal(3, Get<Animator>("Camera").triggers.Count);
        Assert.Equal(1, below.GetComponent<AudioSource>().plays);
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        Assert.True(below.GetComponent<BoxCollider>().isTrigger);
        Wait(0.7f);
        Assert.False(below.GetComponent<BoxCollider>().isTrigger);
        Assert.True(newest.GetComponent<BoxCollider>().isTrigger);
    }

    [Fact]
    public void StabilityFallsFromSavedOrSeventyUntilTheBodyTurnsKinematic()
    {
        Open("Level1");
        Tap("Spawnner.SpawnButton");
        var profiles = Containers[0].GetComponent<Profiles>();
        Wait(2);
        // Stability starts at 70 and falls about one a second; from a saved 1.5 it reaches 0
        // within three seconds and the body turns kinematic.
        Assert.InRange(profiles.stability, 67.9f, 68.1f);

        PlayerPrefs.SetFloat("sty", 1.5f);
        Open("Level1");
        Tap("Spawnner.SpawnButton");
        profiles = Containers[0].GetComponent<Profiles>();
        Wait(1);
        Assert.False(profiles.rb.isKinematic);
        Wait(2);
        Assert.True(profiles.rb.isKinematic);
        Assert.Equal(0, profiles.stability);
    }

    [Fact]
    public void AdderRaisesSavedProgressButNeverLowersIt()
    {
        Open("Level2");
        Tap("DataProvider.Adder");
        // Level2's Adder saves 300 under "data" but leaves a higher 900 alone; the Lobby's Datas
        // reads that value, and DataSaving writes its own.
        Assert.Equal(300, PlayerPrefs.GetFloat("data"));

        PlayerPrefs.SetFloat("data", 900);
        Open("Level2");
        Tap("DataProvider.Adder");
        Assert.Equal(900, PlayerPrefs.GetFloat("data"));

        Open("Lobby");
        var datas = Get<EvdaVia.Datas>("Datas");
        Assert.Equal(900, datas.Save);
        datas.Save = 1000;
        Tap("Datas.DataSaving");
        Assert.Equal(1000, PlayerPrefs.GetFloat("data"));
    }
}
