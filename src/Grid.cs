using UnityEngine;

/// <summary>
/// The game's managers, reachable from anywhere; set in Awake from the managers below this object.
/// </summary>
public class Grid : MonoBehaviour
{
    public static SoundManager soundManager;
    public static AchievementReporter achievementReporter;
    public static RewardsManager rewardsManager;
    public static PrizeManager prizeManager;
    public static CoinManager coinManager;

    void Awake()
    {
        soundManager = GetComponentInChildren<SoundManager>();
        achievementReporter = GetComponentInChildren<AchievementReporter>();
        rewardsManager = GetComponentInChildren<RewardsManager>();
        prizeManager = GetComponentInChildren<PrizeManager>();
        coinManager = GetComponentInChildren<CoinManager>();
    }
}
