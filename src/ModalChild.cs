using System;
using UnityEngine;

/// <summary>
/// A modal: the actions its buttons call, and the callbacks raised once it has shown or hidden.
/// </summary>
public abstract class ModalChild : MonoBehaviour
{
    protected Action _onShow;
    protected Action _onConfirm;
    protected Action _onCancel;
    protected Action _onClose;

    public event Action OnShow { add { _onShow -= value; _onShow += value; } remove { _onShow -= value; } }
    public event Action OnConfirm { add { _onConfirm -= value; _onConfirm += value; } remove { _onConfirm -= value; } }
    public event Action OnClose { add { _onClose -= value; _onClose += value; } remove { _onClose -= value; } }

    public abstract void Confirm();
    public abstract void Cancel();
    public abstract void Close();
    public abstract void Show();
    protected abstract void Hide();
}
