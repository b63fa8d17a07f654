// Stand-in for the Unity engine, not Unity's code: the built-in components and assets. Sound and
// particles are devices here: each prints one plain line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Cubemap : Texture { }
    public class AudioClip : Object { }

    public sealed class Material
    {
        public Texture mainTexture;
    }

    public sealed class Renderer : Component
    {
        public Material material = new Material();

        internal override Component Copy(GameObject owner)
        {
            var copy = (Renderer)base.Copy(owner);
            copy.material = new Material { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public sealed class Light : Component
    {
        public Color color;
        public Texture cookie;
    }

    public sealed class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public sealed class AnimationState
    {
        public float speed = 1;
        public float time;
    }

    public sealed class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The clip last played, or null.</summary>
        public string playing;

        public AnimationState this[string clip] => states[clip];

        public void AddClip(string clip)
        {
            states[clip] = new AnimationState();
        }

        public void Play(string clip)
        {
            playing = clip;
        }

        internal override Component Copy(GameObject owner)
        {
            var copy = (Animation)base.Copy(owner);
            copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed, time = s.Value.time });
            return copy;
        }
    }

    public enum AudioRolloffMode { Linear }

    public sealed class AudioSource : Component
    {
        public AudioRolloffMode rolloffMode;
        public float minDistance;
        public float maxDistance;
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            // Prints the clip's name instead of playing any sound, unlike Unity.
            System.Console.WriteLine("sound: " + clip?.name);
        }

        public void Play()
        {
            PlayOneShot(clip);
        }
    }

    public sealed class ParticleSystem : Component
    {
        public void Play()
        {
            // Prints the object's name instead of emitting particles, unlike Unity.
            System.Console.WriteLine("particles: " + gameObject.name);
        }

        /// <summary>
        /// An empty body, unlike Unity, whose Stop halts the emission.
        /// </summary>
        public void Stop() { }
    }
}
