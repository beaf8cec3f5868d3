/*
 * Exception that carries a status string and a StatusType along with the usual message and inner
 * exception. Its Publish overloads gather optional name/value pairs into a NameValueCollection.
 * The static Publish(e, info) then turns the exception text and those pairs into one block and
 * sends it to FCEvent as an Information entry. The plain Publish(e) sends the exception itself as
 * an Error entry. GetExceptionString flattens the chain of inner-exception messages into one
 * string.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Diagnostics;

namespace CloudFaxToolkit.WebApi.Common
{
    public class FCException : Exception
    {
        public string StatusString = "";
        public StatusType StatusType = StatusType.Error;

        /// <summary>
        /// The base message is message when it is non-empty and statusString otherwise. For
        /// example, new FCException("Busy") has Message "Busy" and StatusString "Busy".
        /// </summary>
        public FCException(string statusString, StatusType type = StatusType.Error, string message = "", Exception inner = null)
			: base( string.IsNullOrEmpty(message) ? statusString : message, inner)
        {
            this.StatusString = statusString;
            this.StatusType = type;
        }

        public FCException(string statusString, Exception inner) : this(statusString, StatusType.Error, "", inner)
        {
        }

        /// <summary>
        /// Overload resolution picks Publish(Exception), the overload with no omitted optional
        /// parameter. So this sends an Error entry with no values attached.
        /// </summary>
        public void Publish()
        {
            FCException.Publish(this);
        }
        public void Publish(NameValueCollection info)
        {
            FCException.Publish(this, info);
        }
        /// <summary>
        /// Wraps the single pair in one-element arrays and goes through the array overload.
        /// </summary>
        public void Publish(string name, string value)
        {
            var names = new List<string> { name }.ToArray();
            this.Publish(names, new List<string> { value }.ToArray());
        }
        public void Publish(List<string> names, List<string> values)
        {
            Publish(names.ToArray(), values.ToArray());
        }
        /// <summary>
        /// Names and values are paired by index. Each Add has its own try, so a values array
        /// shorter than names just skips the unmatched names, for example names {a,b} with values
        /// {1} gives only a : 1. A null array is caught by the outer try. The collection is
        /// published even when it is empty.
        /// </summary>
        public void Publish(string[] names, string[] values)
        {
            var info = new NameValueCollection();

            try 
            {
                for (int i = 0; i < names.Length; i++)
                {
                    try
                    {
                        info.Add(names[i], values[i]);
                    }
                    catch { }
                }
            }
            catch { }
      
            this.Publish( info);

        }
        public string GetExceptionString(bool includeStackTrace = false)
        {
            return GetExceptionString(this, includeStackTrace);
        }
        /// <summary>
        /// Walks the inner-exception chain and puts each message on a new line. Outer "A" with
        /// inner "B" gives "A \r\nB". Only the outermost stack trace is appended.
        /// </summary>
        public static string GetExceptionString(Exception e, bool includeStackTrace = false)
        {
            var ret = e.Message;
            var ex = e.InnerException;
            while (ex != null)
            {
                ret = ret + " \r\n" + ex.Message;
                ex = ex.InnerException;
            }
            if (includeStackTrace)
            {
                ret += "\r\n\r\nStack Trace:\r\n" +  e.StackTrace;
            }

            return ret;
        }

        public static void Publish(Exception e)
        {
            try
            {
                FCEvent.Publish(e, EventLogEntryType.Error, "Application", "WF.SDK");
            }
            catch { }
        }
        /// <summary>
        /// Each key becomes a "key : value" line, joined by CRLF after the full e.ToString() and a
        /// "Values:" heading. A duplicate key shows its values comma-joined, because that is how
        /// the NameValueCollection indexer returns them.
        /// </summary>
        public static void Publish(Exception e, NameValueCollection info = null)
        {
            try
            {
                var joined = string.Join("\r\n", info.AllKeys.ToList().Select<string, string>(i => i + " : " + info[i]).ToArray());
                var msg = e.ToString() + "\r\n\r\nValues:\r\n" + joined;
				FCEvent.Publish(msg, EventLogEntryType.Information, "Application", "WF.SDK");
            }
            catch { }
        }
        /// <summary>
        /// Unlike the instance version, there is one try around the whole loop. The first failing
        /// index ends the loop, and the pairs added before it are kept and published.
        /// </summary>
        public static void Publish(Exception e, string[] names, string[] values)
        {
            var info = new NameValueCollection();

            try
            {
                for (int i = 0; i < names.Length; i++)
                {
                    info.Add(names[i], values[i]);
                }
            }
            catch { }

            FCException.Publish(e, info);
        }

        public static void Publish(Exception e, string itemName, string itemVal)
        {
            var info = new NameValueCollection();
            info.Add(itemName, itemVal);
            Publish(e, info);
        }

    }
}
