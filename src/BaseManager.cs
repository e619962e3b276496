using UnityEngine;

/// <summary>
/// A manager whose state lives in the account save data: Initialize reads it after the save is
/// loaded, SaveData writes it back before the save is written.
/// </summary>
public abstract class BaseManager : MonoBehaviour
{
    public abstract void Initialize();

    public abstract void SaveData();
}
