namespace TorreVio
{
    /// <summary>
    /// Result of an SDK call. None and every other value of zero or above is a success, every
    /// negative value an error, as ErrorHelper reads it.
    /// </summary>
    public enum AvgError
    {
        None = 0,
        Failure = -1,
        InvalidArgument = -2,
        NotFound = -3,
        NotAuthenticated = -4,
        WrongType = -5,
        NotSupported = -6
    }
}
