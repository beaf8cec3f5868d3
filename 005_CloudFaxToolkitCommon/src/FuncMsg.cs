/*
 * Holds one timestamped message (info, error or warning) with an optional exception, as collected
 * in FuncResult.Messages.
 */
using System;

namespace CloudFaxToolkit.Common
{
    public class FuncMsg
    {
        public DateTime MsgDateTimeUtc { get; set; }
        public FuncMsgType MsgType { get; set; }
        public string Msg { get; set; }
        public Exception Exception { get; set; }

        public enum FuncMsgType
        {
            Info,
            Error,
            Warning
        }        
        
        public FuncMsg()
        {
            
        }

        /// <summary>
        /// Stamps MsgDateTimeUtc with the current UTC time; the parameterless constructor leaves it
        /// at DateTime's default value.
        /// </summary>
        public FuncMsg(FuncMsgType msgType, string msg, bool isHandled = false, Exception exception = null)
        {
            this.MsgType = msgType;
            this.Msg = msg;
            this.MsgDateTimeUtc = DateTime.UtcNow;
            this.Exception = exception;
        }

    }

    
}
