namespace TorreVio
{
    /// <summary>
    /// Native-side callbacks of a device and an entity; the added entity's id arrives as a native
    /// string pointer.
    /// </summary>
    delegate void DeviceInfoChangeDelegate();
    unsafe delegate void DeviceEntityListAddDelegate(std.NativeString* addedEntityId);
    delegate void EntityInfoChangeDelegate();
}
