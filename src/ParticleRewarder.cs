using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Bursts a reward from the spawn point to the coin counter, counting up from the starting coins,
/// and tells didCompleteAnim when the burst has landed.
/// </summary>
public class ParticleRewarder : MonoBehaviour, ICurrencyCallback
{
    public Transform spawnPoint;
    public UnityEvent didCompleteAnim = new UnityEvent();

    private int _startingCoins;
    private GameRewardDataPair _reward;

    public void SetStartingCoins(int coins)
    {
        _startingCoins = coins;
    }

    public void SetReward(GameRewardDataPair reward)
    {
        _reward = reward;
    }

    public void TriggerReward()
    {
        PACurrencySpawner.Instance.SpawnDaily(spawnPoint.position, _startingCoins, new CurrencyValueCount(_reward.value, 1f), _reward.rewardData.key, 0, this);
    }

    public void OnCurrencyLanded(CurrencyBurstData data, int landed)
    {
        PACurrencySpawner.Instance.OnCurrencyLanded(data, landed);
        if (landed == data.count)
            didCompleteAnim.Invoke();
    }
}
