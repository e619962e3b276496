/*
 * Handles Facebook login and its one-time coin reward. LoginToFacebook saves the account, starts a
 * read-permission login and shows the spinner. The success callback only records the result, while
 * a failure records it and starts sending it. When the rewards manager syncs while logged in, an
 * unclaimed login reward is claimed, awarded and played through the particle rewarder. The
 * animation's completion, or an already-claimed reward, then sends the result. SendResult waits
 * half a second, hides the spinner, reports to OnLoginResult listeners, and hides the modal on
 * success.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using PocketArcade.Facebook;
using Lanretor.Util;
using Lanretor.Social;
using Facebook.Unity;
using System.Collections;

public class FacebookLoginModal : BaseModal {
    public Button loginButton;
    public ParticleRewarder particleRewarder;
    public Transform particleRewarderOrigin;

    private Action<LoginResult> _onLoginResult;
    private LoginResult loginResult;

    public event Action<LoginResult> OnLoginResult
    {
        add
        {
            _onLoginResult -= value;
            _onLoginResult += value;
        }
        remove
        {
            _onLoginResult -= value;
        }
    }

    void Start()
    {
        particleRewarder.spawnPoint = particleRewarderOrigin;
    }

    private void OnEnable()
    {
        // The sync subscription lasts only while the object is enabled; OnDisable removes it.
        Grid.rewardsManager.OnSyncRewards += OnSyncRewards;
    }

    private void OnDisable()
    {
        Grid.rewardsManager.OnSyncRewards -= OnSyncRewards;
    }

    private void OnSyncRewards()
    {
        if (FacebookManager.Instance.IsLoggedIn)
        {
            if (!Grid.rewardsManager.HasClaimedReward(RewardType.FB_Login))
            {
                ShowReward();
                Grid.rewardsManager.ClaimReward(RewardType.FB_Login);

                RewardData rewardData = Grid.rewardsManager.GetRewardData(RewardType.FB_Login);
                Grid.rewardsManager.AwardRewards(rewardData);
            }
            else
            {
                RewardFinished();
            }
        }
    }

    public void LoginToFacebook()
    {
        // This is a fallback
        // Just in case user quits without completing login
        AccountManager.Instance.Save();

        FacebookManager.Instance.LogInWithReadPermissions(OnFacebookLogin, OnFacebookLoginError);
        Grid.spinner.Show();
    }

    public void OnFacebookLogin(FacebookManager facebookManager, IResult result)
    {
        loginResult = LoginResult.Success;
    }

    public void OnFacebookLoginError(FacebookManager facebookManager, IResult result)
    {
        loginResult = LoginResult.Failed;
        RewardFinished();
    }

    void ShowReward()
    {
        // Removing first keeps RewardFinished from being attached twice if the reward plays again.
        particleRewarder.didCompleteAnim.RemoveListener(RewardFinished);
        particleRewarder.didCompleteAnim.AddListener(RewardFinished);

        GameRewardData coinReward = Grid.rewardsManager.GetGameRewardDataForKey("coins");
        particleRewarder.SetStartingCoins(Grid.coinManager.Coins);

        GameRewardDataPair pair = new GameRewardDataPair(coinReward, Grid.rewardsManager.fbLoginReward);
        particleRewarder.SetReward(pair);

        particleRewarder.TriggerReward();
    }

    void RewardFinished()
    {
        // Detaching here means a later animation completion does not send the result a second
        // time.
        particleRewarder.didCompleteAnim.RemoveListener(RewardFinished);
        StartCoroutine(SendResult());
    }

    IEnumerator SendResult()
    {
        yield return new WaitForSeconds(0.5f);
        Grid.spinner.Hide();
        if (_onLoginResult != null)
        {
            _onLoginResult(loginResult);
            // The modal hides only on success, and only when some listener is subscribed.
            if (loginResult == LoginResult.Success)
                Hide();
        }
    }

    public void SendLoginSuccess()
    {
        ShowReward();
    }

    public void SendLoginFailed()
    {
        Hide();
    }

    public void SendLoginCancelled()
    {
        Hide();
    }
}
