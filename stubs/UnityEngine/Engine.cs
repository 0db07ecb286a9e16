// Stand-in for the Unity engine, not the engine: the frame loop and the scenes, which the host registers, loads and plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int loaded;
        internal static string next;

        public static void Register(string name, Action build) => scenes.Add((name, build));

        // every object of the scene goes and the named one is built anew; static fields and Time.timeScale stay
        public static void Load(string name)
        {
            GameObject.all.ForEach(g => g.destroyed = true);
            GameObject.all.Clear();
            loaded = scenes.FindIndex(s => s.name == name);
            Console.WriteLine("scene " + name);
            scenes[loaded].build();
        }

        // Start for each script that has not started, Update for each, the physics step, then what was destroyed or loaded
        public static void Frame(params KeyCode[] held)
        {
            Input.Hold(held);
            Time.time += Time.deltaTime;
            MonoBehaviour[] running;
            while ((running = Running()).Any(b => !b.started))
                foreach (var b in running.Where(b => !b.started))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in running.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                Call(b, "Update");
            if (Time.timeScale > 0)
                Physics2D.Step();
            Object.DestroyDoomed();
            if (next != null)
            {
                Load(next);
                next = null;
            }
        }

        static MonoBehaviour[] Running() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();

        // a message by name, to each script of the object that has it, private or public
        internal static void Send(GameObject g, string message, object argument)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                Call(b, message, argument);
        }

        static void Call(MonoBehaviour b, string method, params object[] arguments) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, arguments);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;
        public static void LoadLevel(int index) => Engine.next = Engine.scenes[index].name;
        public static void LoadLevel(string name) => Engine.next = name;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}
