using System;
using System.Collections.Generic;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Email content held by an email error event; each address list holds one address per entry.
    /// </summary>
    public interface IEmailMessage
    {
        //Returns a list of the email addresses in the to address field
        List<String> To { get; }
        //Returns a list of the email addresses in the cc address field
        List<String> CC { get; }
        //Returns a list of the email addresses in the bcc address field
        List<String> Bcc { get; }
        //Returns the email subject string
        string Subject { get; }
        //Returns the email body string
        string Body { get; }
    };
};
