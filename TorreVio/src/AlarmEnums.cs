namespace TorreVio
{
    /// <summary>
    /// The alarm types, states and acknowledgement kinds, in the server's numbering; the SDK passes
    /// them through unread.
    /// </summary>
    public enum AlarmType
    {
    }

    public enum AlarmState
    {
    }

    public enum AlarmTriggerType
    {
    }

    public enum AlarmAcknowledgeType
    {
    }

    public enum AlarmAcknowledgePermission
    {
    }
}
