/*
 * Static references to the game's managers, so any script can reach them as Grid fields. Awake
 * fills each field from this object and its children, so the fields stay null until that Awake has
 * run. A script reading them in its own Awake may find them unset, and with several Grid objects
 * the last one to wake overwrites the rest.
 */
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
    public static ModalManager modalManager;
    public static LanguageController languageController;
    public static CloudSyncManager cloudSyncManager;
    public static GrantPermissionManager grantPermissionManager;
    public static GameManager gameManager;
    public static DailyRewardManager dailyRewardManager;
    public static RewardHandler rewardHandler;
    public static Spinner spinner;

    void Awake()
    {
        // A manager with no matching component here leaves its field null; GetComponentInChildren
        // skips inactive children by default.
        soundManager = GetComponentInChildren<SoundManager>();
        achievementReporter = GetComponentInChildren<AchievementReporter>();
        rewardsManager = GetComponentInChildren<RewardsManager>();
        prizeManager = GetComponentInChildren<PrizeManager>();
        coinManager = GetComponentInChildren<CoinManager>();
        modalManager = GetComponentInChildren<ModalManager>();
        languageController = GetComponentInChildren<LanguageController>();
        cloudSyncManager = GetComponentInChildren<CloudSyncManager>();
        grantPermissionManager = GetComponentInChildren<GrantPermissionManager>();
        gameManager = GetComponentInChildren<GameManager>();
        dailyRewardManager = GetComponentInChildren<DailyRewardManager>();
        rewardHandler = GetComponentInChildren<RewardHandler>();
        spinner = GetComponentInChildren<Spinner>();
    }
}
