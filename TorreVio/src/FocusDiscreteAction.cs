/*
 * Lists the discrete focus steps that IEntityPtz.MoveFocusDiscrete accepts, plus a parameterless
 * notification delegate.
 */
namespace TorreVio
{
    //! Discrete focus actions.
    public enum FocusDiscreteAction
    {
        Zero = 0,
        Infinity = 1,
        JumpNear = 2,
        JumpFar = 3,
        StepNear = 4,
        StepFar = 5
    };

    internal delegate void FileArchiveInfoChangeDelegate();
}
