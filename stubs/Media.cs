// Stand-in for Unity's Animator, audio and sprites. Audio is a device stand-in: a clip is a blank
// placeholder with a name and a length, and nothing is heard. It leaves out animation curves,
// blending, layers, and every sound setting.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value)
        {
        }

        public void SetTrigger(string name)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => default;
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

        public bool isPlaying => false;

        public void PlayOneShot(AudioClip clip)
        {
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
