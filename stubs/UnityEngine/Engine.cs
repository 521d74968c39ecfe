// Stands in for the Unity engine: the frames it runs, the time, coroutines, 2D physics and the loading of scenes.
// This is not Unity's code.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's side: Frame() runs one frame of the game.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static double now;
        internal static string sceneToLoad;
        static List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> triggered = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

        public static void Frame()
        {
            now += Time.deltaTime;
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!script.started && !script.destroyed)
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
            }
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!script.destroyed)
                {
                    Send(script, "Update", null);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.destroyed)
                {
                    coroutines.Remove(coroutine);
                }
                else if (now >= coroutine.resumeAt)
                {
                    Resume(coroutine);
                }
            }
            // Physics runs here after Update and coroutines, whereas Unity steps physics and sends
            // trigger and collision messages before Update.
            Physics();
            if (sceneToLoad != null)
            {
                Load();
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = now + (wait == null ? 0 : wait.seconds);
        }

        // Bodies move by their velocity; then overlapping boxes send OnTriggerEnter2D when a trigger begins to
        // overlap, and OnCollisionStay2D every frame that two solid ones overlap.
        static void Physics()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                // Only velocity moves a body in this stub. There is no gravity, unlike Unity,
                // where a Rigidbody2D falls by default, and overlapping solid boxes are never
                // pushed apart.
                body.transform.position += Time.deltaTime * (Vector3)body.velocity;
            }
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.destroyed || b.destroyed || !a.Overlaps(b))
                    {
                        continue;
                    }
                    // Triggers fire here without any Rigidbody2D on either object, which Unity
                    // requires on at least one of the pair.
                    if (a.isTrigger || b.isTrigger)
                    {
                        overlapping.Add((a, b));
                        if (!triggered.Contains((a, b)))
                        {
                            SendAll(a.gameObject, "OnTriggerEnter2D", b);
                            SendAll(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                    else
                    {
                        SendAll(a.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = b.gameObject });
                        SendAll(b.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            triggered = overlapping;
        }

        // Every object not kept by DontDestroyOnLoad goes; the scene's builder makes the new ones, which then wake.
        static void Load()
        {
            string sceneName = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.kept)
                {
                    Object.Destroy(gameObject);
                }
            }
            SceneManager.activeScene = sceneName;
            int first = objects.Count;
            SceneManager.builders[sceneName]();
            foreach (GameObject gameObject in objects.GetRange(first, objects.Count - first))
            {
                Awake(gameObject);
            }
        }

        internal static void Awake(GameObject gameObject)
        {
            SendAll(gameObject, "Awake", null);
        }

        static void SendAll(GameObject gameObject, string message, object argument)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Send(script, message, argument);
                }
            }
        }

        // Calls a script's method of that name, private or public, where the script declares one.
        static void Send(MonoBehaviour script, string message, object argument)
        {
            System.Type type = script.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, message)] = method;
            }
            object[] arguments = argument == null ? null : new[] { argument };
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // This stub fixes each frame at a sixtieth of a second, where Unity measures each
            // frame's real duration.
            get { return 1f / 60f; }
        }

        public static float time
        {
            get { return (float)Engine.now; }
        }
    }
}
