using UnityEngine;

/// <summary>
/// The rewards the game pays out.
/// </summary>
public class RewardsManager : MonoBehaviour
{
    /// <summary>Coins paid in place of a toy the player already has.</summary>
    public int duplicatePrizeReward = 25;
}
