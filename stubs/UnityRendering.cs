// Stand-in for what the Unity engine renders or plays (UnityEngine, UnityEngine.Audio): Animator,
// Animation, ParticleSystem, AudioSource, AudioMixer, Camera, renderers, materials, sprites, lights.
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
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetTrigger(string name) { parameters[name] = true; triggered.Add(name); }
        public void ResetTrigger(string name) => parameters[name] = false;
        public bool GetTrigger(string name) => GetBool(name);
        public string state { get; private set; } = "";
        public void Play(string stateName) => state = stateName;
        public void Play(string stateName, int layer) => state = stateName;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        internal AnimatorStateInfo(string name) { this.name = name; }
        public bool IsName(string n) => name == n;
        public float normalizedTime => 0f;
        public float length => 1f;
    }

    public class RuntimeAnimatorController : Object { }

    public class AnimationClip : Object { public float length { get; set; } = 1f; }

    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public string playing { get; private set; }
        // A clip plays for its length (clip.length, 1 s by default) of game time, then stops, as a non-looping clip does.
        float end;
        public bool isPlaying => playing != null && Time.time < end;
        public bool playAutomatically { get; set; } = true;
        public bool Play() => Play(clip?.name ?? "");
        public bool Play(string name) { playing = name; end = Time.time + (clip?.length ?? 1f); return true; }
        public void Stop() => playing = null;
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) => playing == name && isPlaying;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public bool isPaused { get; private set; }
        public int playCount { get; private set; }
        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; } = true;
        public bool enableEmission { get; set; } = true;
        public float emissionRate { get; set; } = 10f;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float duration { get; set; } = 5f;
        public float playbackSpeed { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public int particleCount { get; private set; }
        public int maxParticles { get; set; } = 1000;
        public void Play() { isPlaying = true; isPaused = false; playCount++; }
        public void Play(bool withChildren) { Play(); if (withChildren) foreach (var c in Children()) c.Play(); }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { Stop(); if (withChildren) foreach (var c in Children()) c.Stop(); }
        public void Pause() { isPaused = true; }
        public void Clear() { particleCount = 0; }
        public void Emit(int count) { particleCount += count; }
        public void Simulate(float t) { }
        public bool IsAlive() => isPlaying;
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
        IEnumerable<ParticleSystem> Children() => GetComponentsInChildren<ParticleSystem>().Where(p => p != this);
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
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        public int playCount { get; private set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public List<AudioClip> oneShots = new List<AudioClip>();
        internal override void OnCopied() { oneShots = new List<AudioClip>(); }
        public void Play() { isPlaying = true; playCount++; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
        public void PlayOneShot(AudioClip c) { oneShots.Add(c); playCount++; }
        public void PlayOneShot(AudioClip c, float volumeScale) => PlayOneShot(c);
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class LineRenderer : Renderer { }
    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float time { get; set; } = 5f; }

    public class Shader : Object { }

    public class Material : Object
    {
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; shader = source.shader; }
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        Dictionary<string, object> props = new Dictionary<string, object>();
        internal override void OnCopied() { props = new Dictionary<string, object>(props); }
        public void SetColor(string n, Color c) => props[n] = c;
        public Color GetColor(string n) => props.TryGetValue(n, out var v) ? (Color)v : Color.white;
        public void SetFloat(string n, float f) => props[n] = f;
        public float GetFloat(string n) => props.TryGetValue(n, out var v) ? (float)v : 0f;
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }
    public class Texture2D : Texture { public Texture2D(int w, int h) { width = w; height = h; } }
    public class Texture3D : Texture { }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.live.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        public static Camera current => main;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; } = true;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public int cullingMask { get; set; } = -1;
        public float aspect => (float)Screen.width / Screen.height;
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographicSize, w = h * aspect;
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float h = orthographicSize, w = h * aspect;
            var c = transform.position;
            return new Vector3(((p.x - c.x) / w + 1) / 2 * Screen.width, ((p.y - c.y) / h + 1) / 2 * Screen.height, p.z - c.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var s = WorldToScreenPoint(p);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    public enum LightType { Spot, Directional, Point }
    public enum LightShadows { None, Hard, Soft }
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public LightType type { get; set; } = LightType.Point;
        public LightShadows shadows { get; set; }
    }

    public class WindZone : Component
    {
        public float windMain { get; set; } = 1f;
        public float windTurbulence { get; set; } = 1f;
        public float windPulseMagnitude { get; set; } = 0.5f;
        public float windPulseFrequency { get; set; } = 0.01f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
        public bool ClearFloat(string name) => floats.Remove(name);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }
}
