/*
 * Wraps an email address with a free-text note, and adds helpers that turn lists of them into
 * address strings. Comparisons use lower-cased copies, so ContainsEmail matches regardless of
 * letter case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CloudFaxToolkit.Common
{
    [Serializable]
    public class EmailAddr
    {
        public string Address { get; set; } = "";
        public string Note { get; set; } = "";

        public EmailAddr()
        {

        }
        public EmailAddr(string address)
        {
            Address = address;
        }

        /// <summary>
        /// Valid when System.Net.Mail.MailAddress accepts the text; an empty, null or malformed
        /// address makes its constructor throw, which yields false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                try
                {
                    System.Net.Mail.MailAddress addr = new System.Net.Mail.MailAddress(Address);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        public override string ToString()
        {
            return Address;
        }
    }

    public static class EmailAddrExtensions
    {
        /// <summary>
        /// A null list gives an empty list instead of throwing.
        /// </summary>
        public static List<string> ToEmailStringList(this List<EmailAddr> obj)
        {
            if (obj == null)
                return new List<string>();
            else
                return obj.Select(i => i.Address).ToList();
        }
        public static List<string> ToLowerEmailStringList(this List<EmailAddr> obj)
        {
            if (obj == null)
                return new List<string>();
            else
                return obj.Select(i => i.Address.ToLower()).ToList();
        }
        /// <summary>
        /// A null email, or a list entry with a null Address, throws NullReferenceException.
        /// </summary>
        public static bool ContainsEmail(this List<EmailAddr> obj, string email)
        {
            return obj.ToLowerEmailStringList().Contains(email.ToLower());
        }
    }

}
