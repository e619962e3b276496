/*
 * Explains an ad permission request. After each localization pass it joins the two holder texts,
 * separated by a blank line, into the details text. Allow closes the modal and then asks the
 * device for permission, while Deny only closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrantPermissionInfoModal : BaseModal {
    public Text adPermissionDetails;
    public Text messageHolder1;
    public Text messageHolder2;
    public Localizer localizer;

    void Start()
    {
        localizer.OnLocalizeText += OnLocalizeText;
    }

    void OnLocalizeText()
    {
        if (adPermissionDetails != null && messageHolder1 != null && messageHolder2 != null)
        {
            adPermissionDetails.text = messageHolder1.text + "\n\n" + messageHolder2.text;
        }
    }

    public void Allow()
    {
        Close();
        Grid.grantPermissionManager.DeviceRequestPermission();
    }

    public void Deny()
    {
        Close();
    }
}
