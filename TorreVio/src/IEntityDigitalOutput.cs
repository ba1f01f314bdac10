using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Output entity that can only be pulsed; it has no set state to read.
    /// </summary>
    public interface IEntityDigitalOutput : IEntity
    {
        //! <summary> Momentarily triggers a digital output. </summary>
        AvgError Trigger();
    };
}
