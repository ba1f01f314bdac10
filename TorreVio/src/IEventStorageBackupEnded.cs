using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Flags can be combined to give several reasons at once.
    /// </summary>
    public interface IEventStorageBackupEnded : IEventCategoryStorage
    {
        //! <summary> Returns flags describing why the backup terminated. </summary>
        BackupStateFlags Flags { get; }
    };
}
