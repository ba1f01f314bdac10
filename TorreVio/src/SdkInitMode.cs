/*
 * Internal SDK init modes; Uninitialized is 0, the value of any field never set.
 */
namespace TorreVio
{
    enum SdkInitMode
    {
        Uninitialized,
        Gui,
        Service
    }
}
