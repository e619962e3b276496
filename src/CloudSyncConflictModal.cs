/*
 * First step of the cloud sync flow. It shows the local and cloud data side by side and lets the
 * player pick one. Picking an item marks it selected, clears the other, and reports the choice
 * through OnSelectResolution. ConfirmSelection raises OnConfirmResolution only once a side is
 * selected. Selection is cleared after the hide animation, so the next showing starts blank.
 */
using UnityEngine;
using System;

public class CloudSyncConflictModal : BaseModal {
    public CloudSyncDataItem keepLocal;
    public CloudSyncDataItem loadCloud;

    private Action<bool> _onSelectResolution;
    private Action _onConfirmResolution;

    public event Action<bool> OnSelectResolution
    {
        add
        {
            _onSelectResolution -= value;
            _onSelectResolution += value;
        }
        remove
        {
            _onSelectResolution -= value;
        }
    }

    public event Action OnConfirmResolution
    {
        add
        {
            _onConfirmResolution -= value;
            _onConfirmResolution += value;
        }
        remove
        {
            _onConfirmResolution -= value;
        }
    }

    public void SetData(CloudSyncData localData, CloudSyncData cloudData)
    {
        keepLocal.SetData(localData);
        loadCloud.SetData(cloudData);
    }

    public void OnSelectItem(CloudSyncDataItem syncDataItem)
    {
        // Any item other than keepLocal counts as choosing the cloud data.
        bool selectKeepLocal = (syncDataItem == keepLocal);

        keepLocal.Selected = selectKeepLocal;
        loadCloud.Selected = !selectKeepLocal;

        SetConflictResolution(selectKeepLocal);
    }

    private void SetConflictResolution(bool willKeepLocalData)
    {
        if (_onSelectResolution != null)
            _onSelectResolution(willKeepLocalData);
    }

    public void ConfirmSelection()
    {
        // Confirming does nothing until the player has picked a side.
        if (!keepLocal.Selected && !loadCloud.Selected)
            return;

        if (_onConfirmResolution != null)
            _onConfirmResolution();
    }

    protected override void OnHideAnimation()
    {
        // Base handling runs first, so confirm, cancel and close listeners still see the selection
        // before it is cleared.
        base.OnHideAnimation();

        keepLocal.Selected = false;
        loadCloud.Selected = false;
    }
}
