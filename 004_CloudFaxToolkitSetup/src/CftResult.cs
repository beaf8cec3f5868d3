/*
 * Carries an operation's outcome: a value, an optional exception, and optional warning,
 * user-message and URL texts, all settable after construction.
 */
using System;

namespace CloudFaxToolkit.Setup
{
    public class CftResult<T>
    {
        private T _result;
        private Exception _exception = null;
        private string _userString = "";
        private string _url = "";
        private string _warning = "";

        public CftResult()
        {
        }

        public CftResult(T result)
        {
            _result = result;
        }

        public CftResult(Exception exception)
        {
            _exception = exception;
        }

        public CftResult(T result, Exception exception)
        {
            _result = result;
            _exception = exception;
        }

        public CftResult(T result, Exception exception, string warning)
        {
            _result = result;
            _exception = exception;
            _warning = warning;
        }

        public CftResult(Exception exception, string warning)
        {
            _exception = exception;
            _warning = warning;
        }

        public string Warning
        {
            get => _warning;
            set => _warning = value;
        }

        public string UserString
        {
            get => _userString;
            set => _userString = value;
        }

        public string Url
        {
            get => _url;
            set => _url = value;
        }

        public T Result
        {
            get => _result;
            set => _result = value;
        }

        public Exception Exception
        {
            get => _exception;
            set => _exception = value;
        }

        /// <summary>
        /// Success and Failure depend only on Exception, so a result can hold both a value and an
        /// exception and still report failure.
        /// </summary>
        public bool Success => _exception == null;

        /// <summary>
        /// Only the empty string counts as no warning; a null passed to the constructor or setter
        /// reads as having one.
        /// </summary>
        public bool HasWarning => _warning != "";

        public bool Failure => _exception != null;
    }
}
