// The start. It plays Unity's part and no more: it makes the game's assets and scenes as the
// editor would have saved them, loads the first scene, runs frames, and raises a
// gameStateChangeRequest for each state named on its command line, as the menu's buttons would.
// It writes what the game's events carry.
using System;
using System.Linq;
using DunGen;
using LANNORA;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play : IGameEventListener
{
    public readonly GameStateVariable CurrentGameState = ScriptableObject.CreateInstance<GameStateVariable>();
    public readonly GameEvent GameStateChangeRequest = Event("gameStateChangeRequest", "GameState gameState");
    public readonly GameEvent GameStateChangedEvent = Event("gameStateChangedEvent", "GameState gameState");
    public readonly GameEvent LoadSceneRequest = Event("loadSceneRequest", "UnityScene scene");
    public readonly GameEvent SceneLoadedEvent = Event("sceneLoadedEvent");
    public readonly GameEvent DungeonGenerationStart = Event("dungeonGenerationStart");
    public readonly GameEvent NavMeshGenerationRequest = Event("navMeshGenerationRequest");

    public static void Main(string[] args)
    {
        Play play = new Play();
        play.Begin();
        foreach (string word in args)
        {
            play.Request(word);
            if (!Application.isPlaying)
                break;
        }
    }

    /// <summary>
    /// Gives the scenes what they hold, Managers, MainMenu, Game and Credits, and writes what the
    /// game's events carry.
    /// </summary>
    public Play()
    {
        UnityScene managers = new UnityScene { Path = "Managers" };
        StandIn.Scenes[managers.Path] = () =>
        {
            GameObject controller = new GameObject("GameController");
            StandIn.Set(controller.AddComponent<GameStateController>(),
                ("gameState", new GameStateVariableReference { Variable = CurrentGameState }),
                ("mainMenuScene", SceneReference(GameState.MainMenu)),
                ("creditsScene", SceneReference(GameState.Credits)),
                ("gameScene", SceneReference(GameState.Game)),
                ("gameStateChangeRequest", GameStateChangeRequest),
                ("gameStateChangedEvent", GameStateChangedEvent),
                ("loadSceneRequest", LoadSceneRequest),
                ("sceneLoadedEvent", SceneLoadedEvent));
            StandIn.Set(controller.AddComponent<SceneLoader>(),
                ("loadSceneRequest", LoadSceneRequest),
                ("sceneLoadedEvent", SceneLoadedEvent));
            new GameObject("Progression").AddComponent<DungeonProgression>();
        };
        foreach (GameState state in new[] { GameState.MainMenu, GameState.Game, GameState.Credits })
            StandIn.Scenes[state.ToString()] = () =>
            {
                GameObject scene = new GameObject(state.ToString());
                scene.AddComponent<AutoSceneLoader>().Scenes.Add(
                    new AutoSceneLoader.Scene { LoadOnlyOnce = true, UnityScene = managers });
                StandIn.Set(scene.AddComponent<GameStateSetter>(),
                    ("currentGameStateReference", new GameStateVariableReference { Variable = CurrentGameState }),
                    ("gameStateToSet", state));
                if (state == GameState.Game)
                    StandIn.Set(scene.AddComponent<DungeonGenerationController>(),
                        ("dungeonGenerationStart", DungeonGenerationStart),
                        ("navMeshGenerationRequest", NavMeshGenerationRequest),
                        ("dungeon", new GameObject("Dungeon").AddComponent<RuntimeDungeon>()));
            };

        foreach (GameEvent gameEvent in new[] { LoadSceneRequest, GameStateChangedEvent, DungeonGenerationStart, NavMeshGenerationRequest })
            gameEvent.RegisterListener(this);
    }

    /// <summary>Loads the first scene, the main menu.</summary>
    public void Begin()
    {
        SceneManager.LoadScene(GameState.MainMenu.ToString(), LoadSceneMode.Single);
        RunFrames();
    }

    /// <summary>
    /// Raises a change request, as a menu button would: a word that is no GameState name is raised
    /// as it is, for the event's own check to refuse.
    /// </summary>
    public void Request(string word)
    {
        Console.WriteLine($"> {word}");
        try
        {
            GameStateChangeRequest.Raise(Enum.IsDefined(typeof(GameState), word) ? Enum.Parse<GameState>(word) : word);
        }
        catch (ArgumentException exception)
        {
            Console.WriteLine($"Error: {exception.Message}");
        }
        RunFrames();
    }

    public void OnEventRaised(GameEvent gameEvent, object[] parameters)
    {
        Console.WriteLine($"{gameEvent.name}({string.Join(", ", parameters.Select(p => p is UnityScene scene ? scene.Path : p))})");
    }

    /// <summary>Enough frames for a scene to load and a dungeon to be generated.</summary>
    private static void RunFrames()
    {
        for (int i = 0; i < 3; i++)
            StandIn.Frame();
    }

    private static UnitySceneVariableReference SceneReference(GameState state)
    {
        return new UnitySceneVariableReference { UseConstant = true, ConstantValue = new UnityScene { Path = state.ToString() } };
    }

    private static GameEvent Event(string name, params string[] parameters)
    {
        GameEvent gameEvent = ScriptableObject.CreateInstance<GameEvent>();
        gameEvent.name = name;
        foreach (string[] parameter in parameters.Select(p => p.Split(' ')))
            gameEvent.Parameters.Add(new GameEventParameterDescriptor { Type = parameter[0], Name = parameter[1] });
        return gameEvent;
    }
}
