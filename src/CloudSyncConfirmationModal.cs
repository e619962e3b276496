/*
 * Second step of the cloud sync flow. It shows which data set the player chose and asks them to
 * type a confirmation word. OnConfirmCloudSync is raised only when the field reads exactly YES.
 * SetData should run before each showing, since it fills the data item and both texts and clears
 * the field. CapitalizeResponse uppercases the input so that lowercase typing can still match.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CloudSyncConfirmationModal : BaseModal {
    public CloudSyncDataItem syncDataItem;
    public Text confirmationText;
    public Text confirmationText2;
    public InputField confirmationField;

    private Action _onConfirmCloudSync;
    private string confirmationString;
    private string confirmationString1;

    public event Action OnConfirmCloudSync
    {
        add
        {
            // Removing before adding keeps a handler from being registered twice, so it runs once
            // per raise.
            _onConfirmCloudSync -= value;
            _onConfirmCloudSync += value;
        }
        remove
        {
            _onConfirmCloudSync -= value;
        }
    }

    public void SetData(CloudSyncData syncData)
    {
        syncDataItem.SetData(syncData);
        
        string data = string.Empty;
        string info = string.Empty;

        // WillKeepLocal picks the wording: true describes current progress, false the cloud data.
        if (syncData.WillKeepLocal)
        {
            data = Grid.languageController.GetText("modal_sync_current_progress");
            info = Grid.languageController.GetText("modal_sync_confirm_message2a");
        }
        else
        {
            data = Grid.languageController.GetText("modal_sync_cloud_data");
            info = Grid.languageController.GetText("modal_sync_confirm_message2b");
        }

        // Confirmation Message
        confirmationString = Grid.languageController.GetText("modal_sync_confirm_message");
        confirmationString1 = Grid.languageController.GetText("modal_sync_confirm_message1");
        // Each template's %s is replaced; the first gets the chosen label wrapped in a rich-text
        // colour tag.
        confirmationText.text = confirmationString.Replace("%s", "<color=#ff31ee>" + data + "</color>");
        confirmationText2.text = confirmationString1.Replace("%s", info);

        // Clear Text
        confirmationField.text = string.Empty;
    }

    public void ConfirmCloudSync()
    {
        // Check text is "YES"
        string text = confirmationField.text;
        // The comparison is exact and case-sensitive; any other text, including surrounding
        // spaces, does nothing.
        if (text == "YES")
        {
            if (_onConfirmCloudSync != null)
                _onConfirmCloudSync();
        }
    }

    public void CapitalizeResponse()
    {
        confirmationField.text = confirmationField.text.ToUpper();
    }
}
