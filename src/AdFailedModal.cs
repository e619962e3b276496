/*
 * A modal whose button action closes it through the base Close.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AdFailedModal : BaseModal {
    public void CloseModal()
    {
        Close();
    }
}
