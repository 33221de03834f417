/*
 * Starts the main form after routing crashes to a crash reporter. Exceptions on the UI thread are
 * reported and the application keeps running. Unhandled exceptions from the AppDomain are reported
 * and then the process exits with code 0.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CrashReporterDotNET;
using SmartAssembly.Delegates;

namespace New_Menu_Editor
{
    internal static class Program
    {
        [NonSerialized]
        internal static GetString getString;

        static Program()
        {
            SmartAssembly.HouseOfCards.Strings.CreateGetStringDelegate(typeof(Program));
        }

        [STAThread]
        private static void Main()
        {
            // Both handlers are attached before Application.Run, so exceptions raised by FormMain
            // are caught.
            Application.ThreadException += ApplicationThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }

        private static void CurrentDomainOnUnhandledException(object sender,
            UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            ReportCrash((Exception)unhandledExceptionEventArgs.ExceptionObject);
            // Once the domain-level handler runs, the process cannot recover, so it exits right
            // after the report is sent.
            Environment.Exit(0);
        }

        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ReportCrash(e.Exception);
        }

        private static void ReportCrash(Exception exception)
        {
            // The report is sent by SMTP on port 587 with SSL, using settings looked up through
            // getString.
            var reporter = new ReportCrash
            {
                FromEmail = getString.Invoke(2595),
                ToEmail = getString.Invoke(2632),
                SmtpHost = getString.Invoke(2657),
                Port = 587,
                UserName = getString.Invoke(2595),
                Password = getString.Invoke(2678),
                EnableSSL = true
            };
            reporter.Send(exception);
        }
    }
}
