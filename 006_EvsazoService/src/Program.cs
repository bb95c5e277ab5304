/*
 * Entry point that logs Windows Forms thread exceptions and AppDomain unhandled exceptions, then
 * hands one EvsazoService to ServiceBase.Run, which blocks while the service runs.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using log4net;
using valrerel.common.windows.Extensions;

namespace Evsazo.Service
{
    static class Program
    {
        static readonly ILog log = LogManager.GetLogger(typeof(Program));
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {

            Application.ThreadException +=Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException +=CurrentDomain_UnhandledException;
            // CatchException sends exceptions from Windows Forms message loops to
            // Application.ThreadException instead of the default error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new EvsazoService()
            };
            // Does not return until the service stops.
            ServiceBase.Run(ServicesToRun);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            log.Error(e.Exception);
            ThreadExceptionHandler.HandleCaughtException(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Logging cannot stop the process ending when IsTerminating is true.
            log.Error($"ExceptionObject: {e.ExceptionObject} IsTerminating: {e.IsTerminating}");
            // The "as" cast yields null when the thrown object is not an Exception, and
            // HandleCaughtException then logs null.
            ThreadExceptionHandler.HandleCaughtException(e.ExceptionObject as Exception);
        }

        internal class ThreadExceptionHandler
        {
            public void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
            {
                log.Error(e.Exception);
                HandleCaughtException(e.Exception);
            }

            public static void HandleCaughtException(Exception exception)
            {
                log.ErrorFormat("Application_ThreadException {0}", exception);
            }
        }
    }
}
