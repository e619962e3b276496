using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's currency spawner: bursts currency towards the coin counter, which counts up as the
/// particles land.
/// </summary>
public class PACurrencySpawner : CurrencySpawner, ICurrencyCallback
{
    public static PACurrencySpawner Instance;

    public Transform coinCounter;
    public Text coinText;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    public void SpawnDaily(Vector3 position, float startAmount, CurrencyValueCount valueCount, string key, int skipCount, ICurrencyCallback callback = null)
    {
        CurrencyBurstData data = new CurrencyBurstData(key, valueCount);
        data.startAmount = startAmount;
        data.skipCount = skipCount;
        data.callback = callback ?? this;

        SpawnParticle(position, coinCounter.position, data);
    }

    public void OnCurrencyLanded(CurrencyBurstData data, int landed)
    {
        coinText.text = (data.startAmount + landed * data.amount).ToString();
    }
}
