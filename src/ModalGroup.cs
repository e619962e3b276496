using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A set of modals shown together; keeps its open modals in the order they opened, the last on top.
/// </summary>
public class ModalGroup : MonoBehaviour
{
    private List<ModalChild> _openModals = new List<ModalChild>();

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        _openModals.Clear();
        gameObject.SetActive(false);
    }

    protected void QueueModal(ModalChild modal)
    {
        _openModals.Add(modal);
    }

    protected void DequeueModal()
    {
        if (_openModals.Count > 0)
            _openModals.RemoveAt(_openModals.Count - 1);
    }
}
