/*
 * PTZ pattern actions; StartRecord is 0, the default, and Run is 2.
 */
namespace TorreVio
{
    public enum PtzPatternAction
    {
        StartRecord,
        StopRecord,
        Run,
    }
}
