using UnityEngine;

/// <summary>
/// The busy indicator shown while the app waits on a service.
/// </summary>
public class Spinner : MonoBehaviour
{
    public GameObject spinnerObject;

    public void Show()
    {
        spinnerObject.SetActive(true);
    }

    public void Hide()
    {
        spinnerObject.SetActive(false);
    }
}
