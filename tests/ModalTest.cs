/*
 * Opens the game's modals through their button commands and checks what each one shows and leaves
 * open. It covers the cloud save conflict from choice through typed confirmation to resolution,
 * the feedback mail link, the ad permission info, the powerup and coin warnings, and the base
 * modal's close rules. IsOpen counts a modal as open only between its show and hide animations.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModalTest : GameTest
{
    [Fact]
    public void CloudSaveConflictIsSettledAsThePlayerPicksAndConfirms()
    {
        // The conflict command gives the cloud save 500 coins and a date. The cloud item shows
        // that date with a midnight time, and the local item shows 0 coins.
        Run("conflict 500 2026-01-02", "wait 0.1");
        Assert.True(IsOpen("CloudSyncConflictModal"));
        Assert.Equal("500", Find<CloudSyncDataItem>("LoadCloud").coinsText.text);
        Assert.Equal("2026-01-02 00:00", Find<CloudSyncDataItem>("LoadCloud").dateText.text);
        Assert.Equal("0", Find<CloudSyncDataItem>("KeepLocal").coinsText.text);

        // Confirming with nothing picked opens no confirmation modal.
        Run("click CloudSyncConflictModal ConfirmSelection", "wait 0.1");
        Assert.False(IsOpen("CloudSyncConfirmationModal"));

        Run("click CloudSyncConflictModal OnSelectItem KeepLocal", "click CloudSyncConflictModal ConfirmSelection", "wait 0.1");
        Assert.True(IsOpen("CloudSyncConfirmationModal"));
        Assert.Contains("current progress", Find<CloudSyncConfirmationModal>("CloudSyncConfirmationModal").confirmationText.text);

        // Typing "no" is refused. Typing "yes" is accepted, and the field shows it in upper case
        // when the success modal opens.
        Run("type ConfirmationField no", "click CloudSyncConfirmationModal ConfirmCloudSync", "wait 0.1");
        Assert.False(IsOpen("CloudSyncSuccessModal"));
        Run("type ConfirmationField yes", "click CloudSyncConfirmationModal ConfirmCloudSync", "wait 0.1");
        Assert.Equal("YES", Find<InputField>("ConfirmationField").text);
        Assert.True(IsOpen("CloudSyncSuccessModal"));

        // The conflict modal closes within 1.5 seconds, but the resolution is printed only during
        // the next second, after which the whole group is hidden.
        Assert.DoesNotContain("resolved", Run("click CloudSyncSuccessModal Confirm", "wait 1.5"));
        Assert.False(IsOpen("CloudSyncConflictModal"));
        Assert.Contains("cloud sync resolved: KeepLocalAndOverwriteCloud", Run("wait 1"));
        Assert.False(Find<CloudSyncModalGroup>("CloudSyncGroup").gameObject.activeSelf);
    }

    [Fact]
    public void FeedbackOpensTheMailWithTheEscapedSubject()
    {
        Run("click FeedbackRequestModal Show", "wait 0.1", "click FeedbackRequestModal Confirm", "wait 0.1");
        // Only the subject's spaces are escaped, and the body is left empty.
        string subject = FeedbackRequestModal.PA_MO_FEEDBACK_SUBJECT.Replace(" ", "%20");
        Assert.Equal("mailto:" + FeedbackRequestModal.PA_MO_FEEDBACK_TARGET + "?subject=" + subject + "&body=", Application.openedURL);
        Assert.False(IsOpen("FeedbackRequestModal"));
    }

    [Fact]
    public void AdPermissionInfoJoinsItsMessagesAndAllowAsksTheDevice()
    {
        Run("click GrantPermissionInfoModal Show", "wait 0.1");
        // The two messages are joined with a blank line between them.
        Assert.Equal("Ads keep the game free.\n\nAllow ads that suit you by letting the app use the device's ad identifier.",
            Find<GrantPermissionInfoModal>("GrantPermissionInfoModal").adPermissionDetails.text);
        Assert.Contains("permission requested", Run("click GrantPermissionInfoModal Allow", "wait 0.1"));
        Assert.False(IsOpen("GrantPermissionInfoModal"));

        // Deny closes the modal without asking the device.
        Assert.DoesNotContain("permission requested", Run("click GrantPermissionInfoModal Show", "wait 0.1", "click GrantPermissionInfoModal Deny", "wait 0.1"));
        Assert.False(IsOpen("GrantPermissionInfoModal"));
    }

    [Fact]
    public void WarningsNameThePowerupAndGoToTheShop()
    {
        // SetPowerup puts the powerup's name in the message in its colour and picks its sprite.
        // Each GoToShop loads the shop and closes its warning.
        Run("click NoPowerupsWarningModal SetPowerup DoubleScore", "click NoPowerupsWarningModal Show", "click NoCoinsWarningModal Show", "wait 0.1");
        NoPowerupsWarningModal noPowerups = Find<NoPowerupsWarningModal>("NoPowerupsWarningModal");
        Assert.Equal("You have no <color=#39ffb2>Double Score</color> left. Get more in the shop!", noPowerups.messageText.text);
        Assert.Equal("double_score", noPowerups.powerupImage.sprite.name);

        Assert.Contains("load scene: Shop", Run("click NoPowerupsWarningModal GoToShop", "click NoCoinsWarningModal GoToShop", "wait 0.1"));
        Assert.False(IsOpen("NoPowerupsWarningModal"));
        Assert.False(IsOpen("NoCoinsWarningModal"));
    }

    [Fact]
    public void AdFailedClosesAndTheBaseModalKeepsItsRules()
    {
        // On this modal, Confirm neither closes it nor raises OnConfirm. With isClosable false,
        // Close is ignored, but Cancel still closes it, raises OnClose once and scales the panel
        // to zero.
        Run("click AdFailedModal Show", "wait 0.1", "click AdFailedModal CloseModal", "wait 0.1");
        Assert.False(IsOpen("AdFailedModal"));

        BaseModal modal = Find<BaseModal>("AdFailedModal");
        int confirmed = 0, closed = 0;
        modal.OnConfirm += () => confirmed++;
        modal.OnClose += () => closed++;
        Run("click AdFailedModal Show", "wait 0.1", "click AdFailedModal Confirm", "wait 0.1");
        Assert.True(IsOpen("AdFailedModal"));

        modal.isClosable = false;
        Run("click AdFailedModal Close", "wait 0.1");
        Assert.True(IsOpen("AdFailedModal"));

        Run("click AdFailedModal Cancel", "wait 0.1");
        Assert.False(IsOpen("AdFailedModal"));
        Assert.Equal(0, confirmed);
        Assert.Equal(1, closed);
        Assert.Equal(Vector3.zero.ToString(), modal.panel.transform.localScale.ToString());
    }
}
