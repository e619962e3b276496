// Stand-in for the Unity engine core: objects, components, transforms, the lifecycle, coroutines and
// input, and Host, which loads a scene built in code and steps frames of a fixed length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

        /// <summary>Copies the object with its children and components; references inside the copy
        /// point at the copy, and each copy has lists and dictionaries of its own.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(map, parent);
            copy.name = source.name + "(Clone)";
            foreach (Object clone in map.Values.ToArray())
                if (clone is Component) Remap(clone, map);
            if (Host.loaded && copy.activeInHierarchy) Host.Activate(copy);
            return (T)map[original];
        }

        static void Remap(Object target, Dictionary<Object, Object> map)
        {
            for (Type t = target.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(target);
                    Object found;
                    if (value is Object && map.TryGetValue((Object)value, out found))
                        f.SetValue(target, found);
                    else if (value is IList && !(value is Array))
                    {
                        var list = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in (IList)value)
                            list.Add(item is Object && map.TryGetValue((Object)item, out found) ? found : item);
                        f.SetValue(target, list);
                    }
                    else if (value is IDictionary)
                        f.SetValue(target, Activator.CreateInstance(value.GetType(), value));
                }
        }

        /// <summary>A game object goes at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            // Only a game object is queued; a component passed here stays in place, whereas
            // Unity's Destroy removes that component from its object.
            GameObject go = obj as GameObject;
            if (go != null) Host.destroyed.Add(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool isAsset, isDestroyed;
        bool _active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject", params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in types)
                if (type != typeof(RectTransform)) AddComponent(type);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && !isDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool live = Host.loaded && !isAsset;
            if (!value && live && activeInHierarchy) Host.Deactivate(this);
            _active = value;
            if (value && live && activeInHierarchy) Host.Activate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (Host.loaded && !isAsset && transform != null && activeInHierarchy) Host.Enable(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children and their components are included, unlike Unity's
            // GetComponentsInChildren with no argument, which skips inactive objects;
            // GetComponentInChildren inherits this.
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, whereas Unity also reads a name containing '/' as a
            // path down the hierarchy.
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal GameObject Copy(Dictionary<Object, Object> map, Transform parent)
        {
            var copy = (GameObject)Clone();
            copy.isAsset = false;
            copy.components = new List<Component>();
            map[this] = copy;
            foreach (Component c in components)
            {
                // MemberwiseClone copies every field, private and unserialized ones included,
                // whereas Unity's Instantiate copies only serialized fields and leaves the others
                // at their initial values.
                var clone = (Component)c.Clone();
                clone.gameObject = copy;
                clone.awake = clone.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            copy.transform = (Transform)map[transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(copy.transform);
            Host.objects.Add(copy);
            foreach (Transform child in transform.children)
                child.gameObject.Copy(map, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield now, then on later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) { routine.done = true; }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.coroutines)
                if (c.owner == this) c.done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        int resumeFrame;
        float resumeAt;

        internal bool Ready { get { return !done && Host.frame >= resumeFrame && Time.time >= resumeAt - 0.0001f; } }

        internal void Advance()
        {
            if (!routine.MoveNext()) { done = true; return; }
            // Anything yielded other than WaitForSeconds, a Coroutine included, resumes on the
            // next frame, unlike Unity, where yielding a started coroutine waits until that
            // coroutine has finished.
            var wait = routine.Current as WaitForSeconds;
            resumeFrame = Host.frame + 1;
            resumeAt = wait == null ? 0 : Time.time + wait.seconds;
        }
    }

    /// <summary>Positions add up the parent chain; rotation and scale are plain values.</summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = world;
        }

        /// <summary>
        /// Adds axis times angle to the Euler angles, where Unity turns the transform about the
        /// given axis in its local space.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) { localRotation.eulerAngles = localRotation.eulerAngles + axis * angle; }
    }

    /// <summary>The anchored position is the local position.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Set by Host.Step to the fixed frame length, where Unity measures the real time between
        /// frames.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>One finger, as the mouse: the host presses, moves and releases it between frames.</summary>
    public static class Input
    {
        static bool _pressed;
        static int _changedFrame = -1;
        public static Vector3 mousePosition;

        public static void SetMouseButton(bool pressed)
        {
            _pressed = pressed;
            _changedFrame = Host.frame + 1;
        }

        /// <summary>
        /// The button argument is ignored, so every button reads as the one simulated finger,
        /// unlike Unity, which tracks each mouse button on its own.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return _pressed && _changedFrame == Host.frame; }
        public static bool GetMouseButton(int button) { return _pressed; }
        public static bool GetMouseButtonUp(int button) { return !_pressed && _changedFrame == Host.frame; }
    }

    /// <summary>The host's side of the engine: loads the scene that was built in code and steps frames.</summary>
    public static class Host
    {
        public static float frameLength = 1f / 30f;
        public static int frame;
        /// <summary>The host's own physics, run each frame after Update.</summary>
        public static Action physics;
        internal static bool loaded;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Animator> animators = new List<Animator>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        static Dictionary<Tuple<Type, string>, MethodInfo> _methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        /// <summary>The scene's objects, active or not.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); animators.Clear(); destroyed.Clear();
            frame = 0; loaded = false; physics = null;
            Time.time = 0;
            Input.SetMouseButton(false);
        }

        /// <summary>Takes a prefab out of the scene: it is only copied from.</summary>
        public static void Asset(GameObject prefab)
        {
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>())
            {
                t.gameObject.isAsset = true;
                objects.Remove(t.gameObject);
            }
        }

        /// <summary>Awake and OnEnable for every active object, in the order they were made, then Start.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (!c.awake && go.activeInHierarchy) Enable(c);
            StartPending();
        }

        static void StartPending()
        {
            foreach (MonoBehaviour c in Live())
                if (!c.started) { c.started = true; Call(c, "Start"); }
        }

        public static void Step()
        {
            frame++;
            Time.deltaTime = frameLength;
            Time.time += frameLength;
            StartPending();
            foreach (MonoBehaviour c in Live())
                if (c.started) Call(c, "Update");
            if (physics != null) physics();
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready) c.Advance();
            coroutines.RemoveAll(c => c.done);
            foreach (Animator a in animators.ToArray()) a.Fire();
            foreach (GameObject go in destroyed.ToArray()) Remove(go);
            destroyed.Clear();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f; t += frameLength) Step();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour c in Live()) Call(c, "OnApplicationQuit");
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(c => c.awake).ToList();
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.GetComponentsInChildren<Component>())
                if (c.gameObject.activeInHierarchy) Enable(c);
        }

        internal static void Enable(Component c)
        {
            if (!c.awake) { c.awake = true; Call(c, "Awake"); }
            Call(c, "OnEnable");
        }

        /// <summary>OnDisable, and the object's coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.GetComponentsInChildren<Component>())
                if (c.awake && c.gameObject.activeInHierarchy)
                {
                    Call(c, "OnDisable");
                    var behaviour = c as MonoBehaviour;
                    if (behaviour != null) behaviour.StopAllCoroutines();
                }
        }

        static void Remove(GameObject go)
        {
            if (go.isDestroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            go.transform.SetParent(null);
            go.isDestroyed = true;
            foreach (Transform t in go.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
        }

        /// <summary>Calls a message method (public or not) on a component, as Unity does.</summary>
        public static void Call(Component c, string method)
        {
            var key = Tuple.Create(c.GetType(), method);
            MethodInfo m;
            if (!_methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                _methods[key] = m;
            }
            if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
