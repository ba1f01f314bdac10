/*
 * Reboot reasons; Unknown is 0, the default, and UpgradeDone is 1.
 */
namespace TorreVio
{
    public enum RebootReason
    {
        Unknown,
        UpgradeDone
    }
}
