// Stand-in for Unity's player loop, Time, Input, Debug, PlayerPrefs and the yield instructions.
// It leaves out timeScale, the mouse, touch and every axis but the two the project sets.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Host side: what the engine does between the scripts' calls.</summary>
    public static class Engine
    {
        internal static readonly List<Object> destroyQueue = new List<Object>();

        internal static void Added(Component component)
        {
        }

        internal static void HierarchyChanged(GameObject gameObject, bool active)
        {
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.Out.WriteLine(message);

        public static void LogError(object message) => System.Console.Error.WriteLine(message);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum KeyCode
    {
        UpArrow, LeftArrow, RightArrow, A, D, W
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => false;

        public static bool GetButton(string buttonName) => false;

        public static bool GetButtonUp(string buttonName) => false;

        public static float GetAxisRaw(string axisName) => 0;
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
        internal void Send(string message, object value = null)
        {
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
        }
    }
}
