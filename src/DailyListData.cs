/*
 * The daily reward days in order: day n is entry n-1 of dailyList.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute]
public class DailyListData : ScriptableObject
{
    public List<DailyRewardData> dailyList;
}
