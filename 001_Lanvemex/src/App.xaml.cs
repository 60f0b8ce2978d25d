using System;
using System.Windows;
using System.Diagnostics;
using System.Resources;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            // Subscribed at startup so every exception reaching the dispatcher is logged before
            // the application ends.
            DispatcherUnhandledException += Application_DispatcherUnhandledException;
        }

        /// <summary>
        /// Adds extra SysInfo to the Exception Data and writes it to the application event log
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            e.Exception.Data.Add("SysInfo", SysInfo.SysInfoHtml);
            // The exception and the added SysInfo are concatenated, so the entry text holds the
            // message, stack trace and system info.
            new EventLog("Dalranix CardLoader") { Source = "Dalranix CardLoader (2.3.16.0)" }.WriteEntry("Exception thrown: " + e.Exception + Environment.NewLine + e.Exception.Data["SysInfo"], EventLogEntryType.Error);
            // Rethrowing leaves the exception unhandled, so logging never keeps the application
            // running.
            throw e.Exception;
        }
    }
}
