namespace TorreVio
{
    /// <summary>
    /// A callback carrying one flag, such as the ready state of a server.
    /// </summary>
    public delegate void BoolHandler(bool value);
}
