//Stand-in for the part of the Unity engine that hosts the scripts: the player loop (Awake, Start, Update,
//coroutines and delayed Destroy), time, keys, scene loading, quitting and the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static string[] scenes = { }; //the build's scenes, as in Build Settings
        public static bool quit;
        internal static string scene = "";
        internal static float time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            scenes = new string[0];
            scene = "";
            quit = false;
            time = 0;
            Time.timeScale = 1;
            Input.keys = new KeyCode[0];
        }

        //Runs one frame of the given length. Its keys stay down for the physics messages sent until the next frame.
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            if (quit)
                return;
            Input.keys = keys;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            MonoBehaviour[] running = Live().ToArray();
            foreach (MonoBehaviour b in running.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in running.Where(IsLive))
                Call(b, "Update");
            foreach (var r in routines.ToArray().Where(r => r.due <= time))
            {
                routines.Remove(r);
                if (IsLive(r.owner))
                    Resume(r.owner, r.routine);
            }
            foreach (var d in destroys.ToArray().Where(d => d.due <= time))
            {
                destroys.Remove(d);
                Object.Destroy(d.obj);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Call(Component target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, args.Take(m.GetParameters().Length).ToArray());
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(g => g.active).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled);
        }

        static bool IsLive(MonoBehaviour b)
        {
            return Live().Contains(b);
        }

        /// <summary>
        /// Unlike Unity, where a load completes in a later frame, this swaps scenes at once: unkept
        /// objects are dropped and the name changes before the call returns.
        /// </summary>
        internal static void LoadScene(string name)
        {
            objects.RemoveAll(g => !g.kept);
            scene = name;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static KeyCode[] keys = { };

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            // Unity's float Range can return max; NextDouble stays below 1, so this never does.
            return min + (float)random.NextDouble() * (max - min);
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
        public static void Quit()
        {
            Host.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.LoadScene(Host.scenes[sceneBuildIndex]);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Host.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.scene };
        }

        public static void UnloadSceneAsync(string sceneName)
        {
            if (sceneName == Host.scene)
                Host.LoadScene("");
        }
    }
}
