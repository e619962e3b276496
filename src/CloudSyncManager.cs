/*
 * Holds both sides of a save conflict and the player's chosen resolution. HandleConflict wraps the
 * local and cloud coins and timestamps, opens the cloud sync modal group, and raises
 * OnDataConflict. SetConflictResolution maps the player's choice to a PlayFabSyncResolution, and
 * GetSelectedData returns the matching snapshot. FinishCloudSync hands the stored resolution to
 * OnResolveConflict listeners. CloudSyncData is a read-only snapshot of coins, timestamp and which
 * side it stands for.
 */
using UnityEngine;
using System;
using Lanretor.PlayFab;

public class CloudSyncManager : MonoBehaviour {
    private CloudSyncData _localData;
    private CloudSyncData _cloudData;
    private PlayFabSyncResolution _syncResolution;
    
    private Action<CloudSyncData, CloudSyncData> _onDataConflict;
    private Action<PlayFabSyncResolution> _onResolveConflict;

    public event Action<CloudSyncData, CloudSyncData> OnDataConflict
    {
        add
        {
            _onDataConflict -= value;
            _onDataConflict += value;
        }
        remove
        {
            _onDataConflict -= value;
        }
    }

    public event Action<PlayFabSyncResolution> OnResolveConflict
    {
        add
        {
            _onResolveConflict -= value;
            _onResolveConflict += value;
        }
        remove
        {
            _onResolveConflict -= value;
        }
    }

    public void HandleConflict(PlayerData localData, PlayerData cloudData)
    {
        // Load Data
        _localData = new CloudSyncData(true, localData.Coins, localData.DataTimestamp);
        // The flag marks the side: true for local, false for cloud; the confirmation modal chooses
        // its wording from it.
        _cloudData = new CloudSyncData(false, cloudData.Coins, cloudData.DataTimestamp);

        // Send alert to CloudSyncModal
        Grid.modalManager.ShowModal(ModalGroupType.CloudSync);

        // CloudSyncModalGroup subscribes to this event in its Show, so raising it after ShowModal
        // lets a group shown there receive the data.
        if (_onDataConflict != null)
            _onDataConflict(_localData, _cloudData);
    }

    public void SetConflictResolution(bool willKeepLocalData)
    {
        if (willKeepLocalData)
            _syncResolution = PlayFabSyncResolution.KeepLocalAndOverwriteCloud;
        else
            _syncResolution = PlayFabSyncResolution.OverwriteLocalAndKeepCloud;
    }

    public CloudSyncData GetSelectedData()
    {
        // Any resolution other than keeping local returns the cloud snapshot.
        if (_syncResolution == PlayFabSyncResolution.KeepLocalAndOverwriteCloud)
            return _localData;
        else
            return _cloudData;
    }

    public void FinishCloudSync()
    {
        if (_onResolveConflict != null)
            _onResolveConflict(_syncResolution);
    }
}

/// <summary>
/// Values are fixed at construction and exposed only through getters.
/// </summary>
public class CloudSyncData
{
    int _coins;
    DateTime _timestamp;
    bool _willKeepLocal;

    public CloudSyncData(bool willKeepLocal, int coins, DateTime timestamp)
    {
        _willKeepLocal = willKeepLocal;
        _coins = coins;
        _timestamp = timestamp;
    }

    public int Coins
    {
        get { return _coins; }
    }

    public DateTime Timestamp
    {
        get { return _timestamp; }
    }

    public bool WillKeepLocal
    {
        get { return _willKeepLocal; }
    }
}
