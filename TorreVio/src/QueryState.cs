/*
 * Query states from Initializing to Failure; Initializing is 0, the default.
 */
namespace TorreVio
{
    public enum QueryState
    {
        Initializing,
        Executing,
        Completed,
        Cancelled,
        Failure,
    }
}
