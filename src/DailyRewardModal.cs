/*
 * Builds the daily reward calendar and plays the earn sequence each time the modal appears. After
 * the show animation it reads the current day, destroys old cells, and instantiates one cell per
 * configured day into the rows. Half a second later it animates the current day as earned. After
 * another second, if the reward manager allows it, it subscribes to the reward handler and raises
 * OnCheckDay. When rewards finish it unsubscribes and closes, and the hide animation destroys the
 * cells.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class DailyRewardModal : BaseModal
{
    public RewardPrefab rewardPrefabs;

    public int rowLimit = 6;
    public List<GameObject> rows;
    List<CellItem> cells;

    int currentRewardDay;
    private Action _onCheckDay;

    public event Action OnCheckDay
    {
        add
        {
            _onCheckDay -= value;
            _onCheckDay += value;
        }
        remove
        {
            _onCheckDay -= value;
        }
    }

    public void InitList()
    {
        currentRewardDay = Grid.dailyRewardManager.currentRewardDay;
        ClearRewardList();
        LoadRewardList();
    }

    public CellItem CellItemForDay(int index)
    {
        // Days are 1-based, so day 1 is cells[0]; day 0 or a day past the list throws.
        return cells[index-1];
    }

    void ClearRewardList()
    {
        foreach (var item in rows)
        {
            for (int i = 0; i < item.transform.childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount and GetChild stay
                // valid during the loop.
                Destroy(item.transform.GetChild(i).gameObject);
            }
        }
    }

    void LoadRewardList()
    {
        cells = new List<CellItem>();

        int rowIndex = 0;
        int rowCount = 0;

        List<DailyRewardData> dailyList = Grid.dailyRewardManager.dailyListData.dailyList;

        foreach (DailyRewardData rewardData in dailyList)
        {
            GameObject obj = rewardPrefabs.PrefabForCellType(rewardData.cellType);

            // Replace item
            GameObject itemCell = Instantiate(obj);
            itemCell.transform.SetParent(rows[rowIndex].transform);

            // rowCount counts the cells placed before this one, so the cell for day n shows as
            // earned when n is below currentRewardDay; with day 3, days 1 and 2 are earned.
            CellItem item = itemCell.GetComponent<CellItem>();
            cells.Add(item);

            // Set if earned
            item.IsEarned(rowCount + 1 < currentRewardDay);

            // Normalize position
            Vector3 localPos = itemCell.transform.localPosition;
            localPos.z = 0;
            itemCell.transform.localPosition = localPos;
            itemCell.transform.localScale = Vector3.one;

            rowCount++;
            // After every rowLimit cells the next row is used; with the default 6, cells 1 to 6 go
            // to row 0 and cells 7 to 12 to row 1.
            if (rowCount % rowLimit == 0 && rowIndex < rows.Count)
            {
                rowIndex++;
            }
        }
    }

    public void EarnDay(int day)
    {
        // Values below 1 are clamped, so day 0 animates the first cell.
        day = Mathf.Max(1, day);
        cells[day-1].EarnItem();
    }

    protected override void OnShowAnimation()
    {
        base.OnShowAnimation();
        InitList();

        StartCoroutine(EarnRewardAnimation());
    }

    protected override void OnHideAnimation()
    {
        base.OnHideAnimation();
        ClearRewardList();
    }

    IEnumerator EarnRewardAnimation()
    {
        yield return new WaitForSeconds(0.5f);
        EarnDay(currentRewardDay);

        yield return new WaitForSeconds(1.0f);

        if (Grid.dailyRewardManager.CanEarnReward())
            EarnCurrentDay();
    }

    private void EarnCurrentDay()
    {
        // Subscribed just before raising OnCheckDay, so this modal closes when the rewards it
        // triggers finish.
        Grid.rewardHandler.OnFinishRewards += OnFinishRewards;

        if (_onCheckDay != null)
            _onCheckDay();
    }

    void OnFinishRewards(RewardData rewardData)
    {
        Grid.rewardHandler.OnFinishRewards -= OnFinishRewards;
        Close();
    }
}
