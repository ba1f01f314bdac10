namespace AvigilonPlugin.Models
{
    /// <summary>
    /// A camera as discovery reads it from a server's device. A struct, so a slot of the list that
    /// was never set holds an empty DeviceID.
    /// </summary>
    public struct CameraDetails
    {
        public string DeviceID;
        public uint LogicalID;
        public string Name;
        public string Desc;
        public int GlobalNumber;
        public bool IsActive;
        public bool IsPTEnabled;
        public bool IsZEnabled;
        public bool IsSIMEnabled;
        public string PtzID;
    }
}
