/*
 * Two-valued outcome that calls such as TestLogin report back.
 */
namespace AvigilonPlugin.Enums
{
    public enum ResultCode
    {
        ResultCode_Success,
        ResultCode_Failure
    }
}
