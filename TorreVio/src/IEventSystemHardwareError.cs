using System.Linq;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Hardware error event; the strings are passed on as the hardware sent them.
    /// </summary>
    public interface IEventSystemHardwareError : IEventCategorySystem
    {
        //! <summary> Returns a description of the hardware error - alpha-numeric data sent from the hardware (like fan not spinning). </summary>
        string Description { get; }
        //! <summary> Returns the 'trap id' string as sent from the hardware device. </summary>
        string TrapObjectId { get; }
        //! <summary> Returns the object id (as read from the control port of the hardware device). </summary>
        string ObjectId { get; }
    };
}
