/*
 * A MonoBehaviour whose Start and Update hooks are empty.
 */
using UnityEngine;

public class GrantPermissionModal : MonoBehaviour {
	
	void Start () {
        
	}
	
	void Update () {
        
	}
}
