using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by key, from a "key=text" file in Resources; a missing key gives the key.
/// </summary>
public class LanguageController : MonoBehaviour
{
    public string languageFile = "strings";

    private Dictionary<string, string> _texts = new Dictionary<string, string>();

    void Awake()
    {
        foreach (string line in Resources.Load<TextAsset>(languageFile).text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
                _texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
        }
    }

    public string GetText(string key)
    {
        string text;
        return _texts.TryGetValue(key, out text) ? text : key;
    }
}
