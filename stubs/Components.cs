// Stand-in for Unity's built-in components and assets: animation, physics bodies and contacts,
// rendering, particles, audio, camera and canvas. Plain state; no physics engine, no renderer.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A trigger plays its clip; the clip's animation event (set by the scene for each
    /// trigger) is sent to the animator's object in the next frame.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, string> events = new Dictionary<string, string>();
        /// <summary>The trigger whose clip played last.</summary>
        public string state;
        List<KeyValuePair<string, int>> _pending = new List<KeyValuePair<string, int>>();

        public void SetTrigger(string name)
        {
            _pending.Add(new KeyValuePair<string, int>(name, Host.frame));
            if (!Host.animators.Contains(this)) Host.animators.Add(this);
        }

        public void ResetTrigger(string name) { _pending.RemoveAll(p => p.Key == name); }

        internal void Fire()
        {
            foreach (var trigger in _pending.ToArray())
            {
                if (trigger.Value >= Host.frame) continue;
                _pending.Remove(trigger);
                if (!gameObject.activeInHierarchy) continue;
                state = trigger.Key;
                string method;
                if (events.TryGetValue(trigger.Key, out method))
                    foreach (MonoBehaviour c in gameObject.components.OfType<MonoBehaviour>().ToArray())
                        Host.Call(c, method);
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public Vector3 position { get { return transform.position; } }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Material : Object
    {
        Dictionary<string, float> _floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { _floats[name] = value; }
        public float GetFloat(string name) { float v; _floats.TryGetValue(name, out v); return v; }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>Plays for its clip's length, or until stopped when it loops.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        bool _playing;
        float _startAt;

        public bool isPlaying
        {
            get { return _playing && Time.time >= _startAt && (loop || clip == null || Time.time < _startAt + clip.length); }
        }

        public void Play() { PlayDelayed(0); }
        public void PlayDelayed(float delay) { _playing = true; _startAt = Time.time + delay; }
        public void Stop() { _playing = false; }
    }

    /// <summary>A fixed projection: screen pixels are world units times pixelsPerUnit from the
    /// screen's centre, which the camera's position faces; depth is the distance in z.</summary>
    public class Camera : Behaviour
    {
        public float pixelsPerUnit = 100f;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        public static Camera main
        {
            get
            {
                GameObject go = Host.Objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x * pixelsPerUnit + pixelWidth / 2f, d.y * pixelsPerUnit + pixelHeight / 2f, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return transform.position + new Vector3((s.x - pixelWidth / 2f) / pixelsPerUnit, (s.y - pixelHeight / 2f) / pixelsPerUnit, s.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public float planeDistance = 100f;
    }

    public class Sprite : Object { }

    public class ScriptableObject : Object { }

    public class TextAsset : Object
    {
        public string text;
    }
}
