// Stand-in for Unity's UI (UnityEngine.UI), events (UnityEngine.Events), analytics, scene loading,
// the Android permission prompt, and the asset, save and URL helpers: plain state, printed where a
// device would show something.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class CreateAssetMenuAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public static class Application
    {
        /// <summary>The last URL opened (the device would open it).</summary>
        public static string openedURL;

        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "hoop-save"); }
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("open URL: " + url);
        }
    }

    /// <summary>Loads text assets from the Resources folder beside the program.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    /// <summary>JSON of an object's public fields.</summary>
    public static class JsonUtility
    {
        static JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), _options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, _options); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction _calls;
        public void AddListener(UnityAction call) { _calls += call; }
        public void RemoveListener(UnityAction call) { _calls -= call; }
        public void Invoke() { if (_calls != null) _calls(); }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> _calls;
        public void AddListener(UnityAction<T0> call) { _calls += call; }
        public void Invoke(T0 arg0) { if (_calls != null) _calls(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public void SetNativeSize() { }
    }

    public class Button : Component { }

    /// <summary>onEndEdit runs when the player has typed into the field.</summary>
    public class InputField : Component
    {
        public string text = "";
        public Events.UnityEvent<string> onEndEdit = new Events.UnityEvent<string>();
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string name, IDictionary<string, object> data)
        {
            Console.WriteLine("analytics: " + name + " " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The last scene asked for (the host has only the one scene).</summary>
        public static string loadedScene;

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
            Console.WriteLine("load scene: " + sceneName);
        }
    }
}

namespace UnityEngine.Android
{
    /// <summary>The device's permission prompt: the request is printed.</summary>
    public static class Permission
    {
        public static void RequestUserPermission(string permission)
        {
            Console.WriteLine("permission requested: " + permission);
        }
    }
}
