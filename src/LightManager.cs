using UnityEngine;

/// <summary>
/// The machine's fire lights, on while a streak is going.
/// </summary>
public class LightManager : MonoBehaviour
{
    public GameObject[] fireLights;

    public void SetOff()
    {
        foreach (GameObject fireLight in fireLights)
            fireLight.SetActive(false);
    }

    public void SetToOnFire()
    {
        foreach (GameObject fireLight in fireLights)
            fireLight.SetActive(true);
    }
}
