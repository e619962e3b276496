using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Remembers which button closed the modal and waits for the hide animation event before calling
/// the matching callback.
/// </summary>
public class BaseModal : ModalChild
{
    public enum ModalAction
    {
        CONFIRM,
        CANCEL,
        CLOSE
    }
	
	public GameObject panel;
	
	private ModalAction _modalAction;
    public bool willHideOnConfirm = false;

    public Animator anim;
    public bool isClosable = true;

    //---------------------------------------------------------------------------
    // UI Button Actions
    //---------------------------------------------------------------------------

    public override void Confirm()
    {
        _modalAction = ModalAction.CONFIRM;
        // Unless willHideOnConfirm is set, confirming only records the action and leaves the modal
        // open.
        if (willHideOnConfirm) { Hide(); }
    }

    public override void Cancel()
    {
        _modalAction = ModalAction.CANCEL;
        Hide();
    }

    public override void Close()
    {
        // When isClosable is false the call is ignored and the last recorded action is kept.
        if (isClosable == true)
        {
            _modalAction = ModalAction.CLOSE;
            Hide();
        }
    }

    public override void Show()
    {
        // Without an animator, nothing shows, and the animation events that fire the callbacks
        // never come.
        if (anim != null)
        {
            // Clears leftover triggers so a queued show or hide cannot replay after this one.
            ResetTriggers();
            anim.SetTrigger("showTrigger");
        }
    }

    protected override void Hide()
    {
        if (anim != null)
        {
            ResetTriggers();
            anim.SetTrigger("hideTrigger");
        }
    }

    //---------------------------------------------------------------------------
    // Animation Events
    //---------------------------------------------------------------------------

    protected virtual void OnShowAnimation()
    {
        // This is an internal solution to invoking onShow
        // Since we're not actually attaching the action
        // directly to the animation event, we need to alert
        // any listeners that onShow has triggered
        if (_onShow != null)
            _onShow();
    }

    protected virtual void OnHideAnimation()
    {
        // Close records CLOSE, which calls neither confirm nor cancel, only the close callback
        // below.
        if (_modalAction == ModalAction.CONFIRM)
        {
            if (_onConfirm != null)
                _onConfirm();
        }
        else if (_modalAction == ModalAction.CANCEL)
        {
            if (_onCancel != null)
                _onCancel();
        }

        // On Hide is always invoked, even if onClose was not set
        if (_onClose != null)
            _onClose();

		// Be sure to reset state afterwards
		panel.transform.localScale = Vector3.zero;
    }

    //---------------------------------------------------------------------------
    // Internal Utility Methods
    //---------------------------------------------------------------------------

    protected virtual void ResetTriggers()
    {
        // All four trigger names the animators use are listed; a new trigger has to be added here
        // or it can fire late.
        anim.ResetTrigger("showTrigger");
        anim.ResetTrigger("hideTrigger");
        anim.ResetTrigger("openRewardTrigger");
        anim.ResetTrigger("resetRewardTrigger");
    }
}
