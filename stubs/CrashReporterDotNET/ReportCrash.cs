// Stand-in for CrashReporterDotNET's ReportCrash, which no package registry here serves. It mails
// the exception's full text over SMTP with the settings the program gives it; when mailing fails
// it shows the report and the reason in a message box instead, so the program keeps running.
using System;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace CrashReporterDotNET
{
    public class ReportCrash
    {
        public string FromEmail { get; set; }
        public string ToEmail { get; set; }
        public string SmtpHost { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool EnableSSL { get; set; }

        public void Send(Exception exception)
        {
            var report = exception.ToString();
            try
            {
                using (var message = new MailMessage(FromEmail, ToEmail, exception.Message, report))
                using (var client = new SmtpClient(SmtpHost, Port)
                {
                    EnableSsl = EnableSSL,
                    Credentials = new NetworkCredential(UserName, Password)
                })
                    client.Send(message);
            }
            catch (Exception mailFailure)
            {
                MessageBox.Show(report + Environment.NewLine + Environment.NewLine +
                                "The crash report could not be sent: " + mailFailure.Message,
                    "Crash report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
