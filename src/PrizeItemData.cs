using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prize list: the coin entries "Coin" and "CoinStack" first, then the toys.
/// </summary>
[CreateAssetMenuAttribute]
public class PrizeItemData : ScriptableObject
{
    public List<PrizeItem> itemList;
}
