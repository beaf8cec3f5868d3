/*
 * Serializable SMTP client settings that default to port 587, SSL on and DefaultNetworkCredentials
 * authentication, with an empty server, user name and password.
 */
using System;

namespace CloudFaxToolkit.Common.DAL
{
    [Serializable]
    public class SmtpClientConfig
    {
        public string SmtpServer { get; set; } = "";
        public int Port { get; set; } = 587;
        public SMTPAuthType AuthType { get; set; } = SMTPAuthType.DefaultNetworkCredentials;
        
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
        public bool UseSSL { get; set; } = true;

        public enum SMTPAuthType { Anonymous, DefaultNetworkCredentials, ConfiguredCredentials }
    }
}
