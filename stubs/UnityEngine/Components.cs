// A plain stand-in for the Unity engine, which can't run here: the components, assets, UI, audio
// and settings that the scripts call, keeping their values so that the host can show them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class Material : Object { }
    public class AudioClip : Object { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Material material;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CapsuleCollider : Collider { }

    public class Animator : Behaviour
    {
        // Made at the first SetBool, so that each copy of a prefab keeps flags of its own.
        public Dictionary<string, bool> flags;
        public void SetBool(string name, bool value) => (flags ??= new Dictionary<string, bool>())[name] = value;
    }

    public class AudioSource : Behaviour
    {
        // The names of the clips played, for the host to report.
        public static readonly List<string> played = new List<string>();
        public bool ignoreListenerPause;
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip.name);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => values.GetValueOrDefault(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // Set by Quit; the host stops when it sees it.
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0f, maxValue = 1f;

        // Listeners hear of a value only when it changes.
        public event Action<float> onValueChanged;

        public float value
        {
            get => current;
            set
            {
                float clamped = Mathf.Clamp(value, minValue, maxValue);
                if (clamped == current) return;
                current = clamped;
                onValueChanged?.Invoke(clamped);
            }
        }
    }
}
