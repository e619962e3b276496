using UnityEngine;

/// <summary>
/// A bonus-round prize: coins worth value, or a toy (isPrize) that is collected.
/// </summary>
[System.Serializable]
public class PrizeItem
{
    public string key;
    public int value;
    public bool isPrize;
    public Transform itemObject;
}
