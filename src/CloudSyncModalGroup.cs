/*
 * Drives the cloud sync modals in order: conflict choice, typed confirmation, then success. Each
 * modal's show and close events push it onto or pop it off the group's modal queue. Choices are
 * passed to the shared CloudSyncManager. Once the success modal is confirmed, the other two modals
 * are hidden, and after two seconds the manager is told to finish and the group closes. Show must
 * run before a conflict is raised, because that is where the manager is fetched and OnDataConflict
 * is subscribed.
 */
using UnityEngine;
using System.Collections;

public class CloudSyncModalGroup : ModalGroup
{
    public CloudSyncConflictModal conflictModal;
    public CloudSyncConfirmationModal confirmationModal;
	public CloudSyncSuccessModal successModal;
    
    private CloudSyncManager syncManager;

    /// <summary>
    /// Subscriptions are made in Start, so modal events raised before this group's Start are not
    /// handled.
    /// </summary>
    void Start()
    {
        conflictModal.OnSelectResolution += OnSelectResolution;
        conflictModal.OnConfirmResolution += OnConfirmResolution;
        confirmationModal.OnConfirmCloudSync += OnConfirmCloudSync;
        successModal.OnConfirm += OnConfirmation;
        
        conflictModal.OnShow += OnConflictModalShow;
        conflictModal.OnClose += OnConflictModalClose;

        confirmationModal.OnShow += OnConfirmationModalShow;
        confirmationModal.OnClose += OnConfirmationModalClose;

        successModal.OnShow += OnSuccessModalShow;
        successModal.OnClose += OnSuccessModalClose;
    }

    private void OnConflictModalShow()
    {
        QueueModal(conflictModal);
    }

    private void OnConflictModalClose()
    {
        DequeueModal();
    }

    private void OnConfirmationModalShow()
    {
        QueueModal(confirmationModal);
    }

    private void OnConfirmationModalClose()
    {
        DequeueModal();
    }

    private void OnSuccessModalShow()
    {
        QueueModal(successModal);
    }

    private void OnSuccessModalClose()
    {
        DequeueModal();
    }

    public override void Show()
    {
        syncManager = Grid.cloudSyncManager;
        // The manager's add accessor removes before adding, so showing the group again does not
        // double this handler.
        syncManager.OnDataConflict += OnDataConflict;

        base.Show();
    }

    private void OnDataConflict(CloudSyncData localData, CloudSyncData cloudData)
    {
        conflictModal.SetData(localData, cloudData);
        conflictModal.Show();
    }

    private void OnSelectResolution(bool willKeepLocalData)
    {
        syncManager.SetConflictResolution(willKeepLocalData);
    }

    private void OnConfirmResolution()
    {
        confirmationModal.SetData(syncManager.GetSelectedData());
        confirmationModal.Show();
    }

    private void OnConfirmCloudSync()
    {
        successModal.Show();
    }

    private void OnConfirmation()
    {
        confirmationModal.Close();
        // Cancel hides the conflict modal regardless of its isClosable flag, unlike Close.
        conflictModal.Cancel();
        StartCoroutine(FinishSync());
    }

    private IEnumerator FinishSync()
    {
        yield return new WaitForSeconds(2f);

        syncManager.FinishCloudSync();

        Close();
    }
}
