/*
 * Confirming runs the base confirm and then opens the platform mail handler with a preset
 * recipient, subject and body built into a mailto URL.
 */
using UnityEngine;

public class FeedbackRequestModal : BaseModal
{
    public const string PA_MO_FEEDBACK_TARGET = "feedback@game-studio.example";
    public const string PA_MO_FEEDBACK_SUBJECT = "Feedback for Pocket Arcade";
    public const string PA_MO_FEEDBACK_BODY = "";

    public override void Confirm()
    {
        // The modal hides before mail opens only if willHideOnConfirm is set.
        base.Confirm();
        SendFeedback();
    }

    private void SendFeedback()
    {
        // The subject is percent-escaped so spaces survive in the mailto query.
        string escapedSubject = System.Uri.EscapeDataString(PA_MO_FEEDBACK_SUBJECT);
        string escapedBody = System.Uri.EscapeDataString(PA_MO_FEEDBACK_BODY);
        
        Application.OpenURL("mailto:" + PA_MO_FEEDBACK_TARGET + "?subject=" + escapedSubject + "&body=" + escapedBody);
    }
}
