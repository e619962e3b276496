/*
 * Plain base modal; the cloud sync group reacts to its confirmation.
 */
using UnityEngine;

public class CloudSyncSuccessModal : BaseModal {
	
}
