/*
 * Flips an on/off state and writes OnHeight or OffHeight to the _BumpScale float of every listed
 * material.
 */
using UnityEngine;

public class MaterialToggler : MonoBehaviour {

    [SerializeField]
    private Material[] materials;

    private bool isOn = false;
    
    public float OffHeight = 0.0f;
    public float OnHeight = 1.0f;

    public void Toggle()
    {
        // State starts off, so the first call applies OnHeight and the second restores OffHeight.
        isOn = !isOn;
        
        if (isOn)
        {
            foreach (Material m in materials)
            {
                m.SetFloat("_BumpScale", OnHeight);
            }
        } 
        else
        {
            foreach (Material m in materials)
            {
                m.SetFloat("_BumpScale", OffHeight);
            }
        }
    }
}
