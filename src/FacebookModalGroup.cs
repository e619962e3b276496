/*
 * Coordinates the Facebook login modal and its error modal. Showing the group shows the login
 * modal, each modal queues on show and dequeues on close, and closing the login modal also closes
 * the group. A failed or cancelled login result shows the error modal, while success needs no
 * action here.
 */
using UnityEngine;

public class FacebookModalGroup : ModalGroup
{
    public FacebookLoginModal facebookLoginModal;
    public FacebookLoginErrorModal facebookLoginErrorModal;

    void Start()
    {
        facebookLoginModal.OnShow += OnLoginModalShow;
        facebookLoginModal.OnClose += OnLoginModalClose;

        facebookLoginErrorModal.OnShow += OnErrorModalShow;
        facebookLoginErrorModal.OnClose += OnErrorModalClose;

        facebookLoginModal.OnLoginResult += OnLoginResult;
    }

    private void OnLoginModalShow()
    {
        QueueModal(facebookLoginModal);
    }

    private void OnLoginModalClose()
    {
        DequeueModal();
        Close();
    }

    private void OnErrorModalShow()
    {
        QueueModal(facebookLoginErrorModal);
    }

    private void OnErrorModalClose()
    {
        DequeueModal();
    }

    public override void Show()
    {
        base.Show();
        facebookLoginModal.Show();
    }

    private void OnLoginResult(PocketArcade.Facebook.LoginResult result)
    {
        if (result == PocketArcade.Facebook.LoginResult.Failed || result == PocketArcade.Facebook.LoginResult.Cancelled)
        {
            facebookLoginErrorModal.Show();
        }
    }
}
