/*
 * A system event that carries the email message and the SMTP settings it concerns.
 */
using Selriren;

namespace TorreVio
{
    public interface IEventSystemEmailError : IEventCategorySystem
    {
        IEmailMessage Email { get; }
        ISmtpSettings Smtp { get; }
    };
}
