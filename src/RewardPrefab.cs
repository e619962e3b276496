using UnityEngine;

/// <summary>
/// The cell prefab for each kind of daily reward cell.
/// </summary>
[CreateAssetMenuAttribute]
public class RewardPrefab : ScriptableObject
{
    public GameObject cellPrefab;
    public GameObject largeCellPrefab;

    public GameObject PrefabForCellType(CellType cellType)
    {
        return cellType == CellType.Large ? largeCellPrefab : cellPrefab;
    }
}
