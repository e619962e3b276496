/*
 * Runs the social login through its modals and the sync command. It checks that the first login
 * pays its coins once, and that a cancelled login shows its error without closing the login modal.
 */
using Xunit;

public class SocialLoginTest : GameTest
{
    [Fact]
    public void FirstLoginPaysItsCoinsOnceAfterTheRewardsSync()
    {
        // Logging in only shows the spinner; the coins arrive with the sync. The counter text
        // catches up 1.5 seconds later, when the spinner and group are gone.
        Run("click FacebookGroup Show", "wait 0.1", "click FacebookLoginModal LoginToFacebook", "wait 1");
        Assert.True(Grid.spinner.spinnerObject.activeSelf);
        Assert.Equal(0, AccountManager.Instance.SaveData.Coins);

        Run("sync", "wait 1");
        Assert.Equal(50, AccountManager.Instance.SaveData.Coins);
        Assert.NotEqual("50", PACurrencySpawner.Instance.coinText.text);
        Run("wait 1.5");
        Assert.Equal("50", PACurrencySpawner.Instance.coinText.text);
        Assert.False(Grid.spinner.spinnerObject.activeSelf);
        Assert.False(Find<FacebookModalGroup>("FacebookGroup").gameObject.activeSelf);

        // A second login and sync pays nothing more.
        Run("click FacebookGroup Show", "wait 0.1", "click FacebookLoginModal LoginToFacebook", "sync", "wait 1");
        Assert.Equal(50, AccountManager.Instance.SaveData.Coins);
        Assert.False(Find<FacebookModalGroup>("FacebookGroup").gameObject.activeSelf);
    }

    [Fact]
    public void CancelledLoginShowsTheErrorOverTheLoginModal()
    {
        // When the login is cancelled, the spinner hides and the error opens over the login modal.
        // The login modal stays open after the error is closed.
        Run("cancel-login", "click FacebookGroup Show", "wait 0.1", "click FacebookLoginModal LoginToFacebook", "wait 1");
        Assert.False(Grid.spinner.spinnerObject.activeSelf);
        Assert.True(IsOpen("FacebookLoginErrorModal"));
        Assert.True(IsOpen("FacebookLoginModal"));

        Run("click FacebookLoginErrorModal Close", "wait 0.1");
        Assert.False(IsOpen("FacebookLoginErrorModal"));
        Assert.True(IsOpen("FacebookLoginModal"));
        Assert.Equal(0, AccountManager.Instance.SaveData.Coins);
    }
}
