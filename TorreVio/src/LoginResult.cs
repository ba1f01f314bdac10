/*
 * Login outcomes; Successful is 0, the enum's default value, and every other member begins with
 * Err.
 */
namespace TorreVio
{
    public enum LoginResult
    {
        Successful,
        ErrBadPassword,
        ErrPasswordExpired,
        ErrSamePassword,
        ErrUserDisabled,
        ErrMaxClients,
        ErrInvalidAddr,
        ErrNoUser,
        ErrNoOsCreds,
        ErrFailure,
        ErrAlreadyLoggedIn
    }
}
