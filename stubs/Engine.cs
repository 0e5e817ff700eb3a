// Stand-in for Unity's player loop, Time, Input, Debug, PlayerPrefs and the yield instructions.
// It leaves out timeScale, the mouse, touch and every axis but the two the project sets.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host side: the player loop. RunFrame runs one frame of 0.02 s with the keys held in it.</summary>
    public static class Engine
    {
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static bool running;
        private static int frames;

        internal static double now => frames * (double)Time.deltaTime;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wait;
        }

        public static void RunFrame(params KeyCode[] keys)
        {
            Input.Hold(keys);
            running = true;
            foreach (MonoBehaviour behaviour in pending.ToList())
            {
                if (!behaviour.awake && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                {
                    Wake(behaviour);
                }
            }
            Each(Begin);
            // FixedUpdate runs exactly once per frame here, before the physics step, unlike Unity,
            // where it runs as many times as fixed steps fit into the elapsed time, possibly none.
            Each(b => { Begin(b); b.Send("FixedUpdate"); });
            Physics2D.Step();
            Each(b => { Begin(b); b.Send("Update"); });
            StepRoutines();
            foreach (Animator animator in GameObject.Active().SelectMany(g => g.components.OfType<Animator>()))
            {
                animator.Step();
            }
            frames++;
            running = false;
            SceneManager.LoadPending();
            foreach (Object obj in destroyQueue.ToList())
            {
                Remove(obj);
            }
            destroyQueue.Clear();
        }

        private static void Each(System.Action<MonoBehaviour> call)
        {
            foreach (MonoBehaviour behaviour in GameObject.Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (behaviour.awake && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                {
                    call(behaviour);
                }
            }
        }

        private static void Wake(MonoBehaviour behaviour)
        {
            behaviour.awake = true;
            pending.Remove(behaviour);
            behaviour.Send("Awake");
            if (behaviour.gameObject.activeInHierarchy)
            {
                behaviour.Send("OnEnable");
            }
        }

        private static void Begin(MonoBehaviour behaviour)
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                pending.Add(behaviour);
            }
        }

        internal static void HierarchyChanged(GameObject gameObject, bool active)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!active && behaviour.awake)
                {
                    routines.RemoveAll(r => ReferenceEquals(r.owner, behaviour));
                    behaviour.Send("OnDisable");
                }
                else if (active && behaviour.awake)
                {
                    behaviour.Send("OnEnable");
                }
                else if (active && running)
                {
                    Wake(behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                HierarchyChanged(child.gameObject, active);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        private static bool Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return false;
            }
            // Any yielded value other than WaitForSeconds waits a single frame here, including a
            // nested IEnumerator or Coroutine, which Unity would run to its end first.
            routine.wait = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
            return true;
        }

        private static void StepRoutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (routines.Contains(routine) && (routine.wait -= Time.deltaTime) < 1e-4 && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
        }

        private static void Remove(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                GameObject.all.Remove(gameObject);
                gameObject.transform.children.ForEach(c => Remove(c.gameObject));
                gameObject.components.ForEach(Forget);
            }
            else if (obj is Component component && component.gameObject.components.Remove(component))
            {
                Forget(component);
            }
            obj.destroyed = true;
        }

        private static void Forget(Component component)
        {
            component.destroyed = true;
            routines.RemoveAll(r => ReferenceEquals(r.owner, component));
            pending.RemoveAll(b => ReferenceEquals(b, component));
        }

        /// <summary>Destroys every object, for a scene load.</summary>
        internal static void Clear()
        {
            GameObject.all.ToList().ForEach(Remove);
            destroyQueue.Clear();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02 here, unlike Unity, where deltaTime is the measured length of the previous
        /// frame, scaled by timeScale.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.Out.WriteLine(message);

        public static void LogError(object message) => System.Console.Error.WriteLine(message);

        /// <summary>
        /// Draws nothing, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are lost when the program exits, unlike Unity,
        /// which keeps PlayerPrefs between runs.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum KeyCode
    {
        UpArrow, LeftArrow, RightArrow, A, D, W
    }

    /// <summary>The keys held in this frame, and the project's two axes.</summary>
    public static class Input
    {
        private static readonly Dictionary<string, KeyCode[]> axes = new Dictionary<string, KeyCode[]>
        {
            ["Horizontal"] = new[] { KeyCode.LeftArrow, KeyCode.RightArrow },
            ["Horizontal_2"] = new[] { KeyCode.A, KeyCode.D },
        };
        private static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

        internal static void Hold(KeyCode[] keys)
        {
            last = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);

        public static bool GetButton(string buttonName) => axes[buttonName].Any(held.Contains);

        public static bool GetButtonUp(string buttonName) => axes[buttonName].Any(k => last.Contains(k) && !held.Contains(k));

        public static float GetAxisRaw(string axisName) =>
            (held.Contains(axes[axisName][1]) ? 1 : 0) - (held.Contains(axes[axisName][0]) ? 1 : 0);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time)
        {
        }
    }

    /// <summary>A type only, for the scripts' `using static`.</summary>
    public class GraphicsBuffer
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>Calls the method of that name, private or public, if this script has one.</summary>
        internal void Send(string message, object value = null)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// Returns nothing here, unlike Unity, where StartCoroutine returns a Coroutine that can be
        /// yielded or passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    }
}
