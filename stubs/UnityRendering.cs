// Stand-in for what the Unity engine renders or plays (UnityEngine, UnityEngine.Audio): Animator,
// Animation, ParticleSystem, AudioSource, AudioMixer, Camera, renderers, materials, sprites.
// Nothing is drawn or heard: each keeps the plain state the scripts set, so it can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>Every trigger set, in order, so the host can see what was launched.</summary>
        public List<string> triggered = new List<string>();
        internal override void OnCopied() { parameters = new Dictionary<string, object>(parameters); triggered = new List<string>(); }
        public float speed { get; set; } = 1f;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) { parameters[name] = true; triggered.Add(name); }
        public void ResetTrigger(string name) => parameters[name] = false;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo();
    }

    /// <summary>No state machine runs in the stand-in, so no named state is ever the current one.</summary>
    public struct AnimatorStateInfo { public bool IsName(string name) => false; }

    public class AnimationClip : Object { public float length { get; set; } = 1f; }

    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public string playing { get; private set; }
        // A clip plays for its length (clip.length, 1 s by default) of game time, then stops, as a non-looping clip does.
        float end;
        public bool isPlaying => playing != null && Time.time < end;
        public bool Play() => Play(clip?.name ?? "");
        public bool Play(string name) { playing = name; end = Time.time + (clip?.length ?? 1f); return true; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int playCount { get; private set; }
        public bool enableEmission { get; set; } = true;
        public float emissionRate { get; set; } = 10f;
        public float startLifetime { get; set; } = 5f;
        public Color startColor { get; set; } = Color.white;
        public int maxParticles { get; set; } = 1000;
        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
        /// <summary>Particle hits that the host reports, as the engine's particle collision module would.</summary>
        public List<(GameObject other, ParticleCollisionEvent hit)> collisions = new List<(GameObject, ParticleCollisionEvent)>();
        internal override void OnCopied() { collisions = new List<(GameObject, ParticleCollisionEvent)>(); }
        public int GetSafeCollisionEventSize() => Math.Max(1, collisions.Count);
        public int GetCollisionEvents(GameObject other, ParticleCollisionEvent[] events)
        {
            var hits = collisions.Where(c => c.other == other).Select(c => c.hit).Take(events.Length).ToArray();
            hits.CopyTo(events, 0);
            return hits.Length;
        }
    }

    public struct ParticleCollisionEvent
    {
        public ParticleCollisionEvent(Vector3 intersection, Vector3 normal) { this.intersection = intersection; this.normal = normal; }
        public Vector3 intersection { get; }
        public Vector3 normal { get; }
    }

    public class AudioClip : Object { public float length { get; set; } = 1f; }

    public class AudioBehaviour : Behaviour { }

    public class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        // A sound plays for its clip's length (1 s without a clip) of game time, unless it loops.
        bool playing;
        float end;
        public bool isPlaying => playing && (loop || Time.time < end);
        public int playCount { get; private set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public void Play() { playing = true; end = Time.time + (clip?.length ?? 1f); playCount++; }
        public void Stop() => playing = false;
        // As in Unity, playOnAwake starts the clip each time the source becomes active and enabled (without a clip there is nothing to play).
        void OnEnable() { if (playOnAwake && clip != null) Play(); }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Material : Object { }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.live.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        public static Camera current => main;
        public float orthographicSize { get; set; } = 5f;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    public class WindZone : Component
    {
        public float windMain { get; set; } = 1f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }
}
