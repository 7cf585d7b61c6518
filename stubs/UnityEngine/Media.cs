// A plain stand-in for the Unity engine's sound, effects, animation, navigation and UI, not Unity
// itself: only the members that the game's scripts, the example host and the tests call. Nothing
// renders and nothing sounds: a clip that starts writes "sound NAME".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public bool playOnAwake = true;
        private float playedFor;
        private bool playing;

        /// <summary>From Play until the clip's length has gone by, unless it loops.</summary>
        public bool isPlaying => playing && (loop || playedFor < clip.length);

        public void Play()
        {
            if (clip == null) return;
            Console.WriteLine("sound " + clip.name);
            playing = true;
            playedFor = 0;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Console.WriteLine("sound " + clip.name);

        internal void Advance(float seconds) => playedFor += seconds * pitch;

        internal override void OnAwake()
        {
            if (playOnAwake) Play();
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public static class GUI
    {
        /// <summary>Counts the textures drawn this frame; nothing is drawn.</summary>
        public static void DrawTexture(Rect position, Texture image) => PlayerLoop.texturesDrawn++;
    }

    /// <summary>No clips or controllers: which state it is in is set with Play.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private string state = "";

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight toward the destination over the ground, not past it.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        private Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move(float deltaTime)
        {
            if (destination == null) return;
            Vector3 position = transform.position, target = destination.Value;
            var way = new Vector3(target.x - position.x, 0, target.z - position.z);
            float step = speed * deltaTime;
            transform.position = way.magnitude <= step ? new Vector3(target.x, position.y, target.z) : position + way.normalized * step;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
