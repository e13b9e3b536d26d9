/*
 * Tests drive the Lobby scene through Play, whose constructor wipes PlayerPrefs and resets the
 * time scale and quit flag before each test. Open loads a scene and runs one frame, Tap sends a
 * command and runs one frame, and Wait runs 60 frames per second asked. The tests check that saved
 * progress unlocks levels, that upgrade tiers are bought and saved, that rewarded coins are kept,
 * and that ads start on load. They also cover camera moves, name checks, exit and reset. The
 * engine's state is static, so tests run one at a time.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityHost;
using Xunit;

public class LobbyTests : Play
{
    [Fact]
    public void SavedProgressOpensLevelButtonsThatLoadTheirScenes()
    {
        // A saved progress of 200 is expected to enable Level22 and keep Level33 disabled.
        PlayerPrefs.SetFloat("data", 200);
        Open("Lobby");
        Assert.True(Get<Button>("Level22").interactable);
        Assert.False(Get<Button>("Level33").interactable);
        Tap("SelectLevel.Selector");
        Assert.True(Shown("LevelPanel"));
        Tap("SelectLevel.SelectorBack");
        Assert.False(Shown("LevelPanel"));
        Tap("SelectLevel.LobbyPanel_Close");
        Assert.False(Shown("LobbyScreen"));
        Tap("SelectLevel.LobbyPanel_Open");
        Assert.True(Shown("LobbyScreen"));

        // At this progress Level3 leaves the scene at Lobby, while Level2 loads its own scene.
        Tap("LevelManager.Level3");
        Assert.Equal("Lobby", Engine.Scene);
        // The time scale is zeroed first, so the check after loading Level2 shows that loading
        // sets it back to 1.
        Time.timeScale = 0;
        Tap("LevelManager.Level2");
        Assert.Equal("Level2", Engine.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NewGameBuysTierOneAndAReturningPlayerLoadsIt()
    {
        Open("Lobby");
        var up = Get<Upgrade>("Upgrade");
        Assert.True(Shown("Button1"));
        Assert.False(Shown("Button2"));
        // On a fresh save, tier one leaves zero coins and a 3-second timer, and selection stays
        // disabled until the timer ends.
        Tap("Upgrade.Grade1");
        Assert.Equal("Coin: 0", up.Coin.text);
        Assert.Equal("UpgradeTime: 3", up.Upgradetime.text);
        Assert.False(up.Selectbutton.interactable);
        // When Time1 has passed, the tier is done and the state, score, stability and coins are
        // all written to PlayerPrefs.
        Wait(up.Time1);
        Assert.Equal(100, up.States);
        Assert.Equal((70, 67), (up.score, up.stability));
        Assert.Equal(Color.green, up.UPG1.color);
        Assert.True(Shown("Button2"));
        Assert.False(Shown("Button1"));
        Assert.True(up.Selectbutton.interactable);
        Assert.Equal((0, 70, 67, 100), (PlayerPrefs.GetInt("coin"), PlayerPrefs.GetFloat("score"), PlayerPrefs.GetFloat("sty"), PlayerPrefs.GetFloat("state")));

        // With zero coins, Grade2 changes nothing.
        Tap("Upgrade.Grade2");
        Assert.Equal(0, up.coin);
        Assert.False(up.UP2);

        PlayerPrefs.SetInt("coin", 120);
        Open("Lobby");
        up = Get<Upgrade>("Upgrade");
        // One second of frames lets the reopened Lobby restore its saved values before they are
        // read.
        Wait(1);
        Assert.Equal((120, 70, 67, 100), (up.coin, up.score, up.stability, up.States));
        Assert.True(Shown("Button2"));

        // Reopening straight after tapping Grade2 is expected to reload 120 coins and state 100.
        Tap("Upgrade.Grade2");
        Open("Lobby");
        up = Get<Upgrade>("Upgrade");
        Wait(1);
        Assert.Equal((120, 100), (up.coin, up.States));
    }

    [Fact]
    public void AllFiveTiersEndWithEveryImageGreenAndTierFiveLocked()
    {
        Open("Lobby");
        var up = Get<Upgrade>("Upgrade");
        // The five amounts add up to 1870, and the run is expected to spend all of it, ending at
        // 0.
        up.coin = 30 + 100 + 290 + 450 + 1000;
        float[] waits = { up.Time1, up.Time2, up.Time3, up.Time4, up.Time5 };
        for (int tier = 1; tier <= 5; tier++)
        {
            // Tier one's button is checked in another test, so only the later tiers' buttons are
            // checked here.
            Assert.True(tier == 1 || Shown("Button" + tier));
            Tap("Upgrade.Grade" + tier);
            Wait(waits[tier - 1]);
            // Each finished tier raises States by 100, reaching 500 after tier five.
            Assert.Equal(tier * 100, up.States);
        }
        Assert.Equal((0, 510, 32), (up.coin, up.score, up.stability));
        Assert.All(new[] { up.UPG1, up.UPG2, up.UPG3, up.UPG4, up.UPG5 }, image => Assert.Equal(Color.green, image.color));
        Assert.False(up.ButtonNO.interactable);
    }

    [Fact]
    public void RewardedAdsAddCoinsThatAreSaved()
    {
        Open("Lobby");
        var up = Get<Upgrade>("Upgrade");
        Tap("rewarded.AddRewarded");
        // The first reward may be anything from 35 to 37, so its value is kept to check that the
        // second adds exactly 15.
        Assert.InRange(up.coin, 35, 37);
        int coin = up.coin;
        Tap("rewarded.AddRewardeds");
        Assert.Equal(coin + 15, up.coin);
        // Ten seconds pass before the saved coins are read, and then a reopened Lobby must load
        // the same count.
        Wait(10);
        Assert.Equal(coin + 15, PlayerPrefs.GetInt("coin"));
        Open("Lobby");
        Assert.Equal(coin + 15, Get<Upgrade>("Upgrade").coin);
    }

    [Fact]
    public void LobbyStartInitializesAds()
    {
        // Clearing the status means a non-null value can only come from opening the Lobby.
        MobileAds.status = null;
        Open("Lobby");
        Assert.NotNull(MobileAds.status);
    }

    [Fact]
    public void CameraViewsMoveToTheirPositions()
    {
        Open("Lobby");
        var view = Get<views>("Camera");
        var board = Scenes.Find("BoardGameObject");
        // Each entry gives a command, the target transform and whether BoardGameObject should be
        // active after the move.
        foreach (var (command, target, boardShown) in new[] { ("Boardview", view.posBoard, false), ("Cont", view.posContanner, true), ("WorkShop", view.posMain, false) })
        {
            Tap("views." + command);
            Wait(2);
            Assert.InRange((view.transform.position - target.position).magnitude, 0, 0.01f);
            Assert.Equal(boardShown, board.activeSelf);
        }
    }

    [Fact]
    public void NextIsFreeOnlyForTwoDifferentNames()
    {
        Open("Lobby");
        var next = Get<Button>("Next");
        Assert.False(next.interactable);
        Get<InputField>("Yourname").text = "Ann";
        Get<InputField>("FriendName").text = "Ann";
        // A frame runs after each text change so the button can update; two equal names keep it
        // disabled.
        Engine.Frame();
        Assert.False(next.interactable);
        Get<InputField>("FriendName").text = "Bob";
        Engine.Frame();
        Assert.True(next.interactable);
        Tap("MultiPlayer.NexButton");
        Assert.False(Shown("MultiPlayerSeason"));
    }

    [Fact]
    public void ExitQuitsAndResetClearsSavesReloadsAndQuits()
    {
        Open("Lobby");
        Tap("Exit.ExitGame");
        Assert.True(Engine.Quit);

        // The quit flag is cleared so the reset check shows that ResetSet sets it again.
        Engine.Quit = false;
        PlayerPrefs.SetFloat("data", 500);
        PlayerPrefs.SetInt("coin", 80);
        // Scenes.Tap runs no frame, so the quit flag and cleared keys are checked before the next
        // frame reloads Lobby.
        Scenes.Tap("Exit.ResetSet");
        Assert.True(Engine.Quit);
        Assert.False(PlayerPrefs.HasKey("data") || PlayerPrefs.HasKey("coin"));
        Assert.True(Engine.Frame());
        Assert.Equal("Lobby", Engine.Scene);
    }
}
