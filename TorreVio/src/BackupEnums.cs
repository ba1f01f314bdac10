namespace TorreVio
{
    /// <summary>
    /// Backup states and end flags, in the server's numbering.
    /// </summary>
    public enum BackupState
    {
    }

    [System.Flags]
    public enum BackupStateFlags
    {
    }

    /// <summary>
    /// Reports the overall percent complete of a backup.
    /// </summary>
    public delegate void BackupProgressChange(float percentComplete);
}
