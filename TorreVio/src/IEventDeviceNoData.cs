using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Gives the duration boxed as ValueType; unbox before use.
    /// </summary>
    public interface IEventDeviceNoData : IEventCategoryDevice
    {
        //! <summary> How long video was lost. </summary>
        ValueType NoDataDuration { get; }
    };
}
