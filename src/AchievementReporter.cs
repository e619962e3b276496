using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reports an achievement once, when its stat reaches the target; the report goes to the device's
/// achievements platform, printed here.
/// </summary>
public class AchievementReporter : MonoBehaviour
{
    [System.Serializable]
    public class Achievement
    {
        public string id;
        public string stat;
        public int target;
    }

    public List<Achievement> achievements;

    private List<string> _reported = new List<string>();

    public void CheckStat(string stat)
    {
        int value = AccountManager.Instance.SaveData.GetStat(stat);

        foreach (Achievement achievement in achievements)
        {
            if (achievement.stat == stat && value >= achievement.target && !_reported.Contains(achievement.id))
            {
                _reported.Add(achievement.id);
                Debug.Log("achievement reported: " + achievement.id);
            }
        }
    }
}
