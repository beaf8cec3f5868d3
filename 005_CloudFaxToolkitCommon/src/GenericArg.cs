using System;

namespace CloudFaxToolkit.Common
{
    /// <summary>
    /// A value handed to an action that runs on the UI thread, with an optional callback run after it.
    /// </summary>
    public class GenericArg : IDisposable
    {
        public Action<GenericArg> actionMethod { get; set; }
        public Action<GenericArg> callbackMethod { get; set; } = null;
        private object value;

        public GenericArg(Action<GenericArg> actionMethod, string value)
        {
            this.actionMethod = actionMethod;
            this.value = value;
        }

        /// <summary>
        /// The value as text, or the default when there is none.
        /// </summary>
        public string AsString(string defaultValue)
        {
            return value?.ToString() ?? defaultValue;
        }

        public void Dispose()
        {
            value = null;
            actionMethod = null;
            callbackMethod = null;
        }
    }
}
