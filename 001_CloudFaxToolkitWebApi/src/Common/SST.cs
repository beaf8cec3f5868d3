/*
 * Two process-wide helpers. ChangeErrorMode sets the Win32 process error mode through kernel32
 * SetErrorMode when constructed and restores the previous mode when disposed, so it suits a using
 * block. ExceptionHelper hooks the current AppDomain's UnhandledException event so that such
 * exceptions are wrapped in an FCException and published.
 */
using System;
using System.Runtime.InteropServices;
using System.Web;

namespace CloudFaxToolkit.WebApi.Common
{
    public struct ChangeErrorMode : IDisposable
    {
        private int _oldMode;

        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetErrorMode")]
        private static extern int SetErrorMode(int newMode);

        public ChangeErrorMode(ErrorModes mode)
        {
            _oldMode = SetErrorMode((int)mode);
        }

        /// <summary>
        /// This is an explicit interface implementation, so Dispose can be reached only through
        /// IDisposable, as a using statement does.
        /// </summary>
        void IDisposable.Dispose()
        {
            SetErrorMode(_oldMode);
        }
    }


    public static class ExceptionHelper
    {
        public static void HandleUnhandledExceptions()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;

            // Each call adds another subscription, so calling this twice publishes every unhandled
            // exception twice.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
        }

        /// <summary>
        /// Use this for emergency situations.
        /// </summary>
        public static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // Get the unhandled exception
            FCException fce = new FCException("UnhandledException", StatusType.Error, "ExceptionHelper.UnhandledExceptionHandler",
                (Exception)args.ExceptionObject);

            // Publish it
            fce.Publish();
        }
    }
}
