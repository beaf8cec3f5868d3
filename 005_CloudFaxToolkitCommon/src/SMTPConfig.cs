/*
 * Serializable SMTP settings: server name, a port defaulting to 25, an authentication flag with
 * credentials, and the addresses that receive error emails.
 */
using SuperCommon;
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Xml.Serialization;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class SMTPConfig
    {
        public string SMTPServer = "";
        public int SMTPPort = 25;
        public bool RequiresAuth = false;
        public string AuthUser = "";
        public string AuthPass = "";
        public List<EmailAddr> ErrorEmailAddrs = new List<EmailAddr>();
    }
}
