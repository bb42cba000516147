// Tests through the player's own scenes; the engine is global, so one test at a time.
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// The engine, Constant's fields, AdManager.Islaunched and InterstitialAd.NextError are static
    /// and outlive a test, so each is reset here; Register refills the scene table, which
    /// Host.Reset leaves alone, and SetOut captures everything printed for the asserts.
    /// </summary>
    public GameTests()
    {
        Host.Reset();
        Scenes.Register();
        System.Console.SetOut(output);
        Constant.isPausedVar = false;
        Constant.GAME_TIMESCALE = 1;
        Constant.mute = false;
        AdManager.Islaunched = false;
        InterstitialAd.NextError = null;
    }

    /// <summary>
    /// Does what the player does for a message line: send to every active object, then run one
    /// frame so reactions and scene loads take effect.
    /// </summary>
    static void Tap(string message, object value = null)
    {
        Host.Send(message, value);
        Host.Frame();
    }

    static void Boot()
    {
        // 2.1 s is past the splash's hand-over, which the first test places between 1.9 and 2.1 s.
        Host.Load("Splash");
        Host.Run(2.1f);
    }

    /// <summary>The game scene, tutorial seen, with the spawner held unless asked to spawn.</summary>
    static PropSpawner Play(bool spawn = false)
    {
        PlayerPrefs.SetInt(Constant.TutorialPlayed, 1);
        Boot();
        Tap("OnPlayPressed");
        var spawner = Find<PropSpawner>();
        // Set after the load but before the new scene's first frame, so the spawner's first Update
        // already sees it.
        spawner.Pause = !spawn;
        Host.Frame();
        return spawner;
    }

    static T Find<T>() where T : Component
    {
        // Searches Host.Objects in order, inactive objects included; prefabs, kept out of the
        // list, are never found.
        return Host.Objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    static Props[] FallingProps()
    {
        // Only active objects tagged Props count, so prefabs and hidden props are left out.
        return GameObject.FindGameObjectsWithTag("Props").Select(g => g.GetComponent<Props>()).ToArray();
    }

    /// <summary>A clone of the spawner's own prefab, placed in a lane.</summary>
    static Props Drop(Props prefab, float x, float y = -150)
    {
        // Instantiate copies the prefab's fields and wakes the clone at once, since no scene is
        // building; z -0.5 stays within the collider depth of the car and the line.
        var prop = (Props)Object.Instantiate(prefab);
        prop.transform.position = new Vector3(x, y, -0.5f);
        return prop;
    }

    static string Text(string name)
    {
        return Host.Objects.First(g => g.name == name).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void SplashGivesWayToTheMenuWhichSendsTheLaunchPlacement()
    {
        Host.Load("Splash");
        // Math.Round gives 114 frames here and 12 more below, so the hand-over falls between
        // frames 114 and 126.
        Host.Run(1.9f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.NotNull(Find<GameState>());
        Assert.NotNull(Find<UpsightAdmanager>());
        Assert.Contains("showing UpSight Placement : game_launch", output.ToString());
    }

    [Fact]
    public void FirstPlayOpensTheTutorialAndLaterOnesTheGame()
    {
        Boot();
        Tap("OnPlayPressed");
        Assert.Equal("TutorialScene", Application.loadedLevelName);
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt(Constant.TutorialPlayed, 0));
        // GetMethod matches names case-sensitively, so the tutorial must define onPlayPressed
        // exactly as written.
        Tap("onPlayPressed");
        Assert.Equal("GamePlayScene", Application.loadedLevelName);
        // Back at the menu with the tutorial flag now saved, play goes straight to the game.
        Application.LoadLevel("MainMenu");
        Host.Frame();
        Tap("OnPlayPressed");
        Assert.Equal("GamePlayScene", Application.loadedLevelName);
    }

    [Fact]
    public void CarMovesLaneByLaneAndStopsAtTheOuterLanes()
    {
        Play();
        var car = Find<Car>().transform;
        Tap("MoveLeftPressed"); // the loop's first tap comes a frame later, with the car barely moved
        foreach (var (press, lane) in new[] { ("Left", -180), ("Left", -180), ("Right", -60), ("Right", 60), ("Right", 180), ("Right", 180) })
        {
            Tap("Move" + press + "Pressed");
            // 0.6 s, 36 frames, lets each move finish; a repeated lane shows that a press toward
            // an outer edge leaves the car in place.
            Host.Run(0.6f);
            Assert.Equal(lane, car.position.x);
        }
    }

    [Fact]
    public void PropsComeAfterTheStartDelayInDifferentLanesAndSpeedUp()
    {
        Play(spawn: true);
        // With a start delay of 1 s nothing falls at 0.9 s, and by 1.1 s exactly one box and one
        // circle are in play.
        Host.Run(0.9f);
        Assert.Empty(FallingProps());
        Host.Run(0.2f);
        var box = FallingProps().Single(p => p.pTag == Props.PROP_TAG.BOX).transform.position.x;
        var circle = FallingProps().Single(p => p.pTag == Props.PROP_TAG.CIRCLE).transform.position.x;
        Assert.Contains(box, new[] { -180f, -60f, 60f });
        Assert.NotEqual(box, circle);
        // About 5.9 s in, the fastest prop falls at 160, up from the prefab's 120.
        Host.Run(4.8f);
        Assert.Equal(160, FallingProps().Max(p => p.speed));
    }

    [Fact]
    public void CircleInTheCarsLaneScores()
    {
        Drop(Play().Circle, -60);
        // A circle at -150 in the car's lane, -60, reaches the car within a second.
        Host.Run(1);
        Assert.Equal("1", Text("Score"));
        Assert.Empty(FallingProps());
        Assert.Contains("sound play PickupSound", output.ToString());
    }

    [Fact]
    public void BoxInTheCarsLaneEndsTheRunAndKeepsTheBestScore()
    {
        var spawner = Play();
        Drop(spawner.Circle, -60);
        Host.Run(0.5f);
        Drop(spawner.Box, -60);
        // The run ends between 0.9 and 1.1 s after the box drops, and the saved best is the one
        // circle.
        Host.Run(0.9f);
        Assert.Equal("GamePlayScene", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt(Constant.ScoreKey, 0));

        Tap("onRetryPressed");
        Assert.Equal("GamePlayScene", Application.loadedLevelName);
        Find<PropSpawner>().Pause = true;
        Host.Frame();
        Drop(Find<PropSpawner>().Box, -60);
        Host.Run(1.2f);
        Assert.Equal("GameOver", Application.loadedLevelName);
        // A retried run ending at 0 leaves the saved best of 1 in place.
        Assert.Equal(1, PlayerPrefs.GetInt(Constant.ScoreKey, 0));
    }

    [Fact]
    public void MissedCircleBlinksAndEndsTheRun()
    {
        // At x 180 it misses the car at -60; its lower edge at -330 falls toward the bottom line's
        // top at -390.
        var circle = Drop(Play().Circle, 180, -300);
        Host.Run(0.6f);
        Assert.False(circle.gameObject.activeSelf);
        Host.Run(1.9f);
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void PauseFreezesPropsAndRoadUntilResumedAndBackGoesHome()
    {
        var circle = Drop(Play().Circle, 180, 300).transform;
        var road = Find<ParallexHandler>().gameObject.renderer.material;
        var panel = Find<HUD>().pausePanel;
        Tap("onPauseButtonPressed");
        Assert.True(panel.activeSelf);
        float y = circle.position.y, offset = road.mainTextureOffset.y;
        // Over a paused second, neither the circle nor the road's texture offset moves.
        Host.Run(1);
        Assert.Equal(y, circle.position.y);
        Assert.Equal(offset, road.mainTextureOffset.y);

        Tap("onPauseButtonPressed");
        Assert.False(panel.activeSelf);
        Host.Run(0.5f);
        Assert.True(circle.position.y < y);
        Assert.NotEqual(offset, road.mainTextureOffset.y);

        // The bool reaches OnApplicationPause's parameter, as "OnApplicationPause true" typed into
        // the player would, and shows the panel again.
        Tap("OnApplicationPause", true);
        Assert.True(panel.activeSelf);
        Host.Press(KeyCode.Escape);
        // This frame turns the press into GetKeyUp for the Updates, and the LoadLevel that follows
        // takes effect at the frame's end.
        Host.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void GameOverScreenCountsUpToTheScoresAndGoesHome()
    {
        // A saved best of 3 beats the run's 1, so the best stays 3 while the score counts up from
        // 0.
        PlayerPrefs.SetInt(Constant.ScoreKey, 3);
        var spawner = Play();
        Drop(spawner.Circle, -60);
        Host.Run(0.5f);
        Drop(spawner.Box, -60);
        Host.Run(1.2f);
        Assert.Equal("0", Text("Score"));
        Host.Run(3.5f);
        Assert.Equal("1", Text("Score"));
        Assert.Equal("3", Text("BestScore"));
        Assert.Contains("showing PH tag : level_complete", output.ToString());
        Tap("onHomePressed");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MuteSilencesTheGameAndResetClearsTheSavedState()
    {
        PlayerPrefs.SetInt(Constant.TutorialPlayed, 1);
        PlayerPrefs.SetInt(Constant.ScoreKey, 4);
        Boot();
        Tap("onMutePressed");
        Assert.Equal(1, PlayerPrefs.GetInt("mute", 0));
        Assert.Equal(0.61960787f, Find<tk2dSprite>().color.r);
        Assert.Contains("sound stop MainMenu", output.ToString());

        Tap("OnPlayPressed");
        Find<PropSpawner>().Pause = true;
        Drop(Find<PropSpawner>().Circle, -60);
        Host.Run(1);
        Assert.Equal("1", Text("Score"));
        Assert.DoesNotContain("sound play HUD", output.ToString());
        Assert.DoesNotContain("sound play PickupSound", output.ToString());

        Application.LoadLevel("MainMenu");
        Host.Frame();
        // The first frame loads the menu; the second runs its Start before the tap.
        Host.Frame();
        Tap("onMutePressed");
        Assert.True(output.ToString().LastIndexOf("sound play MainMenu") > output.ToString().IndexOf("sound stop MainMenu"));
        // The message Reset, not Host.Reset, is what clears all three saved values here.
        Tap("Reset");
        Assert.Equal(-1, PlayerPrefs.GetInt("mute", -1));
        Assert.Equal(-1, PlayerPrefs.GetInt(Constant.ScoreKey, -1));
        Assert.Equal(-1, PlayerPrefs.GetInt(Constant.TutorialPlayed, -1));
    }

    [Fact]
    public void FailedInterstitialIsRequestedAgainAndShown()
    {
        Boot();
        // The error holds for the next interstitial load only, since LoadAd clears it, so a later
        // request succeeds.
        InterstitialAd.NextError = "No fill";
        Tap("OnPlayPressed");
        Tap("onHomePressed");
        Host.Frame();
        string log = output.ToString();
        Assert.Contains(" AdFailedToLoad .. No fill", log);
        // The ad is shown only after the failure, so a second request must have loaded.
        Assert.True(log.IndexOf(" Ad shown .. ") > log.IndexOf("No fill"));
    }
}
