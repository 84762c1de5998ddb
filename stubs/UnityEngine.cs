// A plain stand-in for UnityEngine, written for this project from what its scripts call: it is not
// Unity. It holds the called members and a small static world that plays the engine's part:
// objects, frames, Start and coroutines, scene loading. Scenes are never unloaded here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Runs OnDisable at once; the stand-in does not wait for the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                StandIn.objects.Remove(gameObject);
                foreach (MonoBehaviour component in gameObject.components.ToArray())
                    Destroy(component);
            }
            else if (obj is MonoBehaviour behaviour && behaviour.gameObject.components.Remove(behaviour))
                StandIn.Call(behaviour, "OnDisable");
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return Activator.CreateInstance<T>();
        }
    }

    public class MonoBehaviour : Object
    {
        internal GameObject gameObject;
    }

    public class GameObject : Object
    {
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            StandIn.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return StandIn.objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// Awake, then OnEnable, run at once; while a scene is being built they run once the scene
        /// holds all its objects and their fields, as when Unity loads a scene.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if (StandIn.building != null)
                StandIn.building.Add(component);
            else
                StandIn.Wake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;

        /// <summary>Ends the stand-in's play.</summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit: play ends");
            isPlaying = false;
        }
    }

    /// <summary>
    /// The stand-in's own calls, not Unity API: run a frame, give what a scene holds, set a
    /// serialised field by name, start play anew.
    /// </summary>
    public static class StandIn
    {
        /// <summary>What each scene holds, by path: it makes the scene's objects and sets their fields.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> building;
        private static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines =
            new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>
        /// Loads the scenes asked for before it, runs Start where it has not run, and resumes the
        /// coroutines that waited since an earlier frame.
        /// </summary>
        public static void Frame()
        {
            var waiting = coroutines.ToList();
            coroutines.Clear();
            foreach (var (path, mode) in SceneManager.TakeRequests())
            {
                building = new List<MonoBehaviour>();
                if (Scenes.TryGetValue(path, out Action content))
                    content();
                var built = building;
                building = null;
                built.ForEach(Wake);
                SceneManager.Loaded(path, mode);
            }
            var toStart = starting.ToList();
            starting.Clear();
            foreach (MonoBehaviour behaviour in toStart.Where(IsAlive))
                if (Call(behaviour, "Start") is IEnumerator routine)
                    Resume(behaviour, routine);
            foreach (var (owner, routine) in waiting.Where(c => IsAlive(c.owner)))
                Resume(owner, routine);
        }

        /// <summary>Sets fields by name, private ones of base classes too.</summary>
        public static T Set<T>(T target, params (string field, object value)[] fields)
        {
            foreach (var (field, value) in fields)
                for (Type type = target.GetType(); type != null; type = type.BaseType)
                {
                    FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public |
                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    if (info != null)
                    {
                        info.SetValue(target, value);
                        break;
                    }
                }
            return target;
        }

        /// <summary>Ends play and starts anew: every object is destroyed and no scene holds anything.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            Scenes.Clear();
            starting.Clear();
            coroutines.Clear();
            SceneManager.TakeRequests();
            Application.isPlaying = true;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            Call(behaviour, "Awake");
            Call(behaviour, "OnEnable");
            starting.Add(behaviour);
        }

        internal static object Call(MonoBehaviour behaviour, string method)
        {
            return behaviour.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        private static bool IsAlive(MonoBehaviour behaviour)
        {
            return behaviour.gameObject.components.Contains(behaviour);
        }

        private static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine));
        }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class MultilineAttribute : Attribute { }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public int order { get; set; }
    }

    public class GUIContent { }

    // Used only as type arguments.
    public class Camera { }
    public class Canvas { }
    public struct Color { }
    public struct Quaternion { }
    public struct Vector2 { }
    public struct Vector3 { }
    public struct Vector4 { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string path;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        private static readonly List<(string path, LoadSceneMode mode)> requests =
            new List<(string, LoadSceneMode)>();

        /// <summary>The scene is made at the start of the next frame.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            requests.Add((sceneName, mode));
        }

        internal static List<(string path, LoadSceneMode mode)> TakeRequests()
        {
            var taken = requests.ToList();
            requests.Clear();
            return taken;
        }

        internal static void Loaded(string path, LoadSceneMode mode)
        {
            sceneLoaded?.Invoke(new Scene { path = path }, mode);
        }
    }
}
