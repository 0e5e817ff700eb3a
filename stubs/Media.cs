// Stand-in for Unity's Animator, audio and sprites. Audio is a device stand-in: a clip is a blank
// placeholder with a name and a length, and nothing is heard. It leaves out animation curves,
// blending, layers, and every sound setting.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds its parameters; the scene gives it its states (AddState), as the controller asset would.
    /// The current state is the first whose bool is true.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly HashSet<string> triggers = new HashSet<string>();
        private readonly List<(string name, string boolName, float length)> states = new List<(string, string, float)>();
        private string current;
        private float time;

        public void AddState(string name, string boolName, float length) => states.Add((name, boolName, length));

        public void SetBool(string name, bool value) => bools[name] = value;

        public void SetTrigger(string name) => triggers.Add(name);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float length = states.Find(s => s.name == current).length;
            return new AnimatorStateInfo(current, length > 0 ? time / length : 0);
        }

        internal void Step()
        {
            string next = states.Find(s => bools.TryGetValue(s.boolName, out bool on) && on).name;
            time = next == current ? time + Time.deltaTime : 0;
            current = next;
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string name;

        public float normalizedTime { get; }

        public AnimatorStateInfo(string name, float normalizedTime)
        {
            this.name = name;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) => this.name == name;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        private double playingUntil;

        public bool isPlaying => Engine.now < playingUntil - 1e-4;

        /// <summary>Prints "sound: NAME"; isPlaying stays true for the clip's length.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                return;
            }
            System.Console.WriteLine("sound: " + clip.name);
            playingUntil = System.Math.Max(playingUntil, Engine.now + clip.length);
        }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Sprite : Object
    {
    }
}
