/*
 * Pairs a powerup with the sprite shown when it is given as a reward.
 */
using UnityEngine;

[System.Serializable]
public class PowerupRewardData
{
    public PowerupType powerupType;
    public Sprite rewardSprite;
}
