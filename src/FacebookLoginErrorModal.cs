/*
 * Plain base modal; the Facebook group shows it when login fails or is cancelled.
 */
using UnityEngine;

public class FacebookLoginErrorModal : BaseModal {
	
}
