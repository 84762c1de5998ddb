using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : StandInTest
{
    [Fact]
    public void ChangeRequest_LoadsTheStatesScene_ThenAnnouncesTheState()
    {
        // Built here rather than by Begun, so the lines Begin writes stay in the output; Begin
        // loads the menu through SceneManager itself, so no loadSceneRequest line comes before
        // them.
        Play play = new Play();
        play.Begin();
        play.Request("Credits");

        Assert.Equal(new[] { "Loading scene Managers", "gameStateChangedEvent(MainMenu)",
            "> Credits", "loadSceneRequest(Credits)", "gameStateChangedEvent(Credits)" }, Lines);
    }

    [Fact]
    public void Quitting_QuitsWithoutRequestingASceneOrAnnouncing()
    {
        Begun().Request("Quitting");

        Assert.Equal(new[] { "> Quitting", "Application.Quit: play ends" }, Lines);
        // Main stops reading further words once this is false.
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void ChangeRequest_WithNoGameState_OrAStateWithNoCase_Throws()
    {
        Play play = Begun();
        GameStateController controller = GameObject.Find("GameController").GetComponent<GameStateController>();

        // Calling the controller directly skips the event's check, which would refuse a string, so
        // the controller's own cast throws instead.
        Assert.Throws<InvalidCastException>(() => controller.OnEventRaised(play.GameStateChangeRequest, new object[] { "Paused" }));
        // A GameState value passes the event's check, so the out-of-range value reaches the
        // controller, which throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => play.GameStateChangeRequest.Raise((GameState)99));
        Assert.Empty(Lines);
    }

    [Fact]
    public void SceneLoader_LoadsTheRequestedScene_ThenSaysItIsLoaded()
    {
        Play play = Begun();
        play.SceneLoadedEvent.RegisterListener(play);
        StandIn.Scenes["Extra"] = () => new GameObject("Extra");

        play.LoadSceneRequest.Raise(new UnityScene { Path = "Extra" });
        // LoadScene only queues the request; the scene is built at the start of the next frame.
        Assert.Null(GameObject.Find("Extra"));
        StandIn.Frame();

        Assert.NotNull(GameObject.Find("Extra"));
        // Raise notifies the latest listener first, so Play, registered after the controller,
        // writes sceneLoadedEvent() before the state line.
        Assert.Equal(new[] { "loadSceneRequest(Extra)", "sceneLoadedEvent()", "gameStateChangedEvent(MainMenu)" }, Lines);
    }

    [Fact]
    public void DestroyedControllerAndLoader_HearNothing()
    {
        Play play = Begun();
        play.SceneLoadedEvent.RegisterListener(play);
        // Destroy runs OnDisable at once on both components of the object, so the controller and
        // the loader unregister and the loader leaves sceneLoaded.
        UnityEngine.Object.Destroy(GameObject.Find("GameController"));

        play.Request("Game");
        play.LoadSceneRequest.Raise(new UnityScene { Path = "Game" });
        SceneManager.LoadScene("Credits", LoadSceneMode.Additive);
        StandIn.Frame();

        Assert.Null(GameObject.Find("Game"));
        // Play is the only listener left: its request loads nothing, and the Credits load raises
        // no sceneLoadedEvent.
        Assert.Equal(new[] { "> Game", "loadSceneRequest(Game)" }, Lines);
    }

    [Fact]
    public void GameStateSetter_SetsTheSharedStateWhenItsSceneLoads()
    {
        Play play = Begun();
        Assert.Equal(GameState.MainMenu, play.CurrentGameState.Value);

        SceneManager.LoadScene("Credits", LoadSceneMode.Additive);
        StandIn.Frame();

        Assert.Equal(GameState.Credits, play.CurrentGameState.Value);
    }

    [Fact]
    public void AutoSceneLoader_LoadsItsScenesOnEveryAwake_AndALoadOnlyOnceSceneOnce()
    {
        int always = 0, once = 0;
        StandIn.Scenes["Always"] = () => always++;
        StandIn.Scenes["Once"] = () => once++;
        StandIn.Scenes["Menu"] = () => new GameObject("Menu").AddComponent<AutoSceneLoader>().Scenes.AddRange(new[]
        {
            new AutoSceneLoader.Scene { UnityScene = new UnityScene { Path = "Always" } },
            new AutoSceneLoader.Scene { LoadOnlyOnce = true, UnityScene = new UnityScene { Path = "Once" } },
        });

        // Each round needs two frames: the scenes Menu asks for while a frame builds it are queued
        // after that frame has taken its requests.
        for (int i = 0; i < 2; i++)
        {
            SceneManager.LoadScene("Menu", LoadSceneMode.Single);
            StandIn.Frame();
            StandIn.Frame();
        }

        // The base class clears AutoSceneLoader's static loadedScenes before each test, so Once
        // counts from zero here.
        Assert.Equal((2, 1), (always, once));
    }

    [Fact]
    public void DungeonGeneration_GrowsLongerEachTime_AndAsksForANavMeshAfterTheWaitedFrame()
    {
        Play play = Begun();
        play.Request("Game");
        Assert.Equal(new[] { "dungeonGenerationStart()", "DunGen: dungeon generated with length multiplier 1",
            "navMeshGenerationRequest()" }, Lines.Skip(3));

        play.GameStateChangeRequest.Raise(GameState.Game);
        StandIn.Frame();
        // One frame builds the second Game scene, but generation waits, so the start line is still
        // the last.
        Assert.Equal("dungeonGenerationStart()", Lines.Last());
        StandIn.Frame();

        // The next frame resumes the waiting generation, now with the multiplier grown from 1 to
        // 1.5.
        Assert.Equal(new[] { "DunGen: dungeon generated with length multiplier 1.5", "navMeshGenerationRequest()" },
            Lines.TakeLast(2));
    }

    [Fact]
    public void DungeonGeneration_WithoutAProgressionObject_KeepsTheGeneratorsMultiplier()
    {
        Play play = Begun();
        UnityEngine.Object.Destroy(GameObject.Find("Progression"));

        play.Request("Game");
        play.Request("Game");

        // Each Game scene gets a new RuntimeDungeon whose generator starts at 1, and with the
        // progression object gone both generations keep 1.
        Assert.Equal(2, Lines.Count(line => line == "DunGen: dungeon generated with length multiplier 1"));
    }
}
