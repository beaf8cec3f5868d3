/*
 * Extension method that sends any exception to FCEvent as an Error entry and ignores any failure
 * of that call.
 */
using System;
using System.Diagnostics;

namespace CloudFaxToolkit.WebApi.Common
{
    public static class ExceptionExtender
    {
        public static void Publish(this Exception e)
        {
            try
            {
				FCEvent.Publish(e, EventLogEntryType.Error, "Application", "WF.SDK");
            }
            catch { }
        }
    }
}
