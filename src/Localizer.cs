using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets its texts from their keys, then tells its listeners.
/// </summary>
public class Localizer : MonoBehaviour
{
    [Serializable]
    public class LocalizedText
    {
        public Text text;
        public string key;
    }

    public List<LocalizedText> texts;

    public event Action OnLocalizeText;

    void Start()
    {
        foreach (LocalizedText localized in texts)
            localized.text.text = Grid.languageController.GetText(localized.key);

        if (OnLocalizeText != null)
            OnLocalizeText();
    }
}
