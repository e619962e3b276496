using System.IO;
using UnityEngine;

/// <summary>
/// Loads the save data on Awake and hands it to the managers below it once they are awake; writes
/// it on Save and on quit.
/// </summary>
public class AccountManager : MonoBehaviour
{
    public static AccountManager Instance;

    public string saveFileName = "save.json";

    private PlayerData _saveData;

    public PlayerData SaveData
    {
        get { return _saveData; }
    }

    private string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, saveFileName); }
    }

    void Awake()
    {
        Instance = this;

        _saveData = File.Exists(SavePath) ? JsonUtility.FromJson<PlayerData>(File.ReadAllText(SavePath)) : new PlayerData();
    }

    void Start()
    {
        foreach (BaseManager manager in GetComponentsInChildren<BaseManager>())
        {
            manager.Initialize();
        }
    }

    public void Save()
    {
        foreach (BaseManager manager in GetComponentsInChildren<BaseManager>())
        {
            manager.SaveData();
        }

        _saveData.DataTimestamp = System.DateTime.Now;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonUtility.ToJson(_saveData));
    }

    void OnApplicationQuit()
    {
        Save();
    }
}
