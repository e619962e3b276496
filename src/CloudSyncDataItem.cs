using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One side of a save conflict: its coins and date, highlighted when picked.
/// </summary>
public class CloudSyncDataItem : MonoBehaviour
{
    public Text coinsText;
    public Text dateText;
    public GameObject highlight;

    private bool _selected;

    public bool Selected
    {
        get { return _selected; }
        set
        {
            _selected = value;
            highlight.SetActive(value);
        }
    }

    public void SetData(CloudSyncData syncData)
    {
        coinsText.text = syncData.Coins.ToString();
        dateText.text = syncData.Timestamp.ToString("yyyy-MM-dd HH:mm");
    }
}
