// Stand-in for the Unity engine: the script life cycle, time, input, saved values and scene loading,
// with the few calls by which the host registers scenes, runs frames and sees the live objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        // calls the method by name after that much game time
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Time.time + time));
        }

        // runs to the first yield at once
        public void StartCoroutine(IEnumerator routine)
        {
            Host.resume(this, routine);
        }

        // an exception is logged and the game goes on, as in Unity
        internal void send(string message)
        {
            try
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600 here, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        private static bool heldBefore;
        private static bool pressedNow;

        /// <summary>
        /// Both button calls ignore the number and read the one simulated button, whereas Unity
        /// tells left, right and middle apart.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return mouseHeld;
        }

        // true in the first frame the button is held
        public static bool GetMouseButtonDown(int button)
        {
            return pressedNow;
        }

        internal static void nextFrame()
        {
            pressedNow = mouseHeld && !heldBefore;
            heldBefore = mouseHeld;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, whereas Unity writes PlayerPrefs to disk and
        /// keeps them between runs.
        /// </summary>
        internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class AsyncOperation
    {
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone;
        internal string scene;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        public static bool quitting;

        // loads at the end of the frame
        public static void LoadLevel(string name)
        {
            Host.sceneToLoad = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation { scene = name };
            Host.loads.Add(operation);
            return operation;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            // Only sets the flag that the host loop checks, whereas Unity ends the player.
            quitting = true;
        }
    }

    // what the host calls: Unity has no name for these
    public static class Host
    {
        internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string sceneToLoad;
        static Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();

        public static IReadOnlyList<GameObject> objects => GameObject.all;

        public static IReadOnlyDictionary<string, object> prefs => PlayerPrefs.values;

        public static void addScene(string name, int buildIndex, Action build)
        {
            scenes[name] = (buildIndex, build);
        }

        // takes every object out, kept ones too, with all that waits
        public static void clear()
        {
            foreach (GameObject gameObject in GameObject.all.ToList())
            {
                gameObject.destroy();
            }
            invokes.Clear();
            routines.Clear();
            loads.Clear();
            sceneToLoad = null;
        }

        public static void runFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.nextFrame();

            // Coroutines resume here, before any Update, whereas Unity resumes yield-null
            // coroutines after Update; any yielded value other than an AsyncOperation waits
            // exactly one frame, even one that would wait longer in Unity.
            foreach (var (owner, routine) in routines.ToList())
            {
                if (!(routine.Current is AsyncOperation operation) || operation.isDone)
                {
                    routines.Remove((owner, routine));
                    if (owner)
                    {
                        resume(owner, routine);
                    }
                }
            }
            // climbs to 0.9, where it waits for allowSceneActivation
            foreach (AsyncOperation operation in loads.ToList())
            {
                // From 0, progress reads 0.25, 0.5, 0.75 and then 0.9; on the fifth frame, if
                // activation is allowed, the operation is done and its scene loads at that frame's
                // end, whereas Unity's progress follows the real load.
                if (operation.progress >= 0.9f && operation.allowSceneActivation)
                {
                    loads.Remove(operation);
                    sceneToLoad = operation.scene;
                    operation.progress = 1;
                    operation.isDone = true;
                }
                else
                {
                    operation.progress = Math.Min(0.9f, operation.progress + 0.25f);
                }
            }

            foreach (MonoBehaviour behaviour in live(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.send("Awake");
            }
            foreach (MonoBehaviour behaviour in live(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                behaviour.send("Start");
            }
            foreach (MonoBehaviour behaviour in live(b => b.started))
            {
                behaviour.send("Update");
            }
            foreach (var call in invokes.Where(c => c.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.owner)
                {
                    call.owner.send(call.method);
                }
            }

            if (sceneToLoad != null)
            {
                load(sceneToLoad);
            }
        }

        internal static void resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine));
            }
        }

        // the behaviours active in hierarchy, each checked as it comes
        static IEnumerable<MonoBehaviour> live(Func<MonoBehaviour, bool> wanted)
        {
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            return behaviours.Where(b => b && b.gameObject.activeInHierarchy && wanted(b));
        }

        static void load(string name)
        {
            sceneToLoad = null;
            foreach (GameObject gameObject in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList())
            {
                gameObject.destroy();
            }
            Application.loadedLevel = scenes[name].index;
            Application.loadedLevelName = name;
            scenes[name].build();
        }
    }
}
