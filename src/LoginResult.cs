/*
 * How a login attempt ended: it succeeded, failed or was cancelled.
 */
namespace PocketArcade.Facebook
{
    public enum LoginResult
    {
        Success,
        Failed,
        Cancelled
    }
}
