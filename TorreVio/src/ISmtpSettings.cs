using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    public interface ISmtpSettings
    {
        //Returns the SMTP server name
        string ServerName { get; }
        //Returns the SMTP server IP Address
        string ServerAddress { get; }
        //Returns the username used to provide authentication with the SMTP server
        string Username { get; }
        //Returns the password used to provide authentication with the SMTP server
        string Password { get; }
        //Returns the sender email address
        string SenderAddress { get; }
        //Returns the sender name
        string SenderName { get; }
        //Returns the current timeout period in seconds
        uint TimeoutPeriod { get; }
        //Returns the current server port number
        uint ServerPort { get; }
        //Returns whether or not SMTP authentication is required
        bool NeedsAuthentication { [return: MarshalAs(UnmanagedType.U1)] get; }
        //Returns whether or not SSL is, or will be used
        bool UsesSSL { [return: MarshalAs(UnmanagedType.U1)] get; }
    };
}
