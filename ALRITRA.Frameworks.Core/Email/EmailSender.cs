/*
 * Sends mail over SMTP, either on the calling thread or from a thread-pool work item. The string
 * overloads first build a MailMessage with every recipient in To. Every path then ends in
 * SendSync(MailMessage, Config). That method loads settings from EmailSender.xml when no Config is
 * given, removes recipients that are not on the permitted lists, and sends through an SmtpClient
 * built from the same settings. Once inside SendSync's try block, failures in loading settings,
 * filtering or sending are logged rather than thrown, so callers get no error back from a failed
 * send.
 */
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Mail;
using System.Threading;
using ALRITRA.Frameworks.Core.Configuration;
using System;
using ALRITRA.Frameworks.Core.Logging;

namespace ALRITRA.Frameworks.Core.Email
{
    /// <remarks class="designnotes">
    /// Example of using Config-based settings:
    /// <code>
    /// &lt;emailSenderConfig xml:space="preserve"&gt;
    ///   &lt;!-- Best to specify host, port, and user via this configuration --&gt;
    ///   &lt;!-- userName blank to use default credentials (or no credentials, i.e. no authentication) --&gt;
    ///   &lt;setting key="emailSenderHost"&gt;localhost&lt;/setting emailHost&gt;
    ///   &lt;setting key="emailSenderPort"&gt;25&lt;/setting emailPort&gt;
    ///   &lt;setting key="emailSenderTimeoutSeconds"&gt;0.0&lt;/setting emailTimeout&gt;
    ///   &lt;setting key="emailSenderUseSsl"&gt;False&lt;/setting emailUseSsl&gt;
    ///   &lt;setting key="emailSenderUserName"&gt;&lt;/setting emailUserName&gt;
    ///   &lt;setting key="emailSenderPassword"&gt;&lt;/setting emailPassword&gt;
    ///   &lt;!-- Prevent miscellaneous emails being sent for testing, et cetera --&gt;
    ///   &lt;setting key="emailSenderPermittedRecipients"&gt;SysAdmin &lt; sysadmin@mail.example &gt;; Support &lt; support@mail.example &gt;&lt;/setting emailPermittedRecipients&gt;
    ///   &lt;setting key="emailSenderPermittedRecipientDomains"&gt;mail.example&lt;/setting emailPermittedRecipients&gt;
    /// &lt;/emailSenderConfig&gt;
    /// </code>
    /// </remarks>
    public class EmailSender
    {
        private const string cEmailSenderConfigFilename = "EmailSender.xml";
        private const string cHostKey = "emailSenderHost";
        private const string cPortKey = "emailSenderPort";
        private const int cDefaultPort = 25;
        private const string cTimeoutSecKey = "emailSenderTimeoutSeconds";
        /// <summary>
        /// Used when the timeout setting is absent; CreateClient converts it to milliseconds, so 60
        /// becomes 60000.
        /// </summary>
        private const double cDefaultTimeoutSec = 60; // 1 min
        private const string cUseSslKey = "emailSenderUseSsl";
        private const bool cDefaultUseSsl = false;
        private const string cUserNameKey = "emailSenderUserName";
        private const string cPasswordKey = "emailSenderPassword";
        private const string cPermittedRecipientsKey = "emailSenderPermittedRecipients";
        private const string cPermittedRecipientDomainsKey = "emailSenderPermittedRecipientDomains";
        /// <summary>
        /// Separates entries in both the permitted-address setting and the permitted-domain
        /// setting.
        /// </summary>
        private const char cPermittedRecipientDelim = ';';

        /// <summary>Send an email asynchronously via thread pool</summary>
        public static void SendAsync(string from, string[] recipients, string subject, string body, bool isHtml = false)
        {
            // The message is built on the calling thread, so a malformed from or recipient address
            // throws here to the caller instead of being logged by SendSync.
            SendAsync(CreateMessage(from, recipients, subject, body, isHtml), null);
        }

        public static void SendAsync(MailMessage message, Config config)
        {
            if (message == null) throw new ArgumentNullException("message");

            // The array order, message then config, must match the casts in SendAsyncCallback.
            ThreadPool.QueueUserWorkItem(SendAsyncCallback, new object[] { message, config });
        }

        private static void SendAsyncCallback(object state)
        {
            object[] stateArray = (object[])state;
            SendSync((MailMessage)stateArray[0], (Config)stateArray[1]);
        }

        /// <summary>Send an email synchronously on the current thread</summary>
        public static void SendSync(string from, string[] recipients, string subject, string body, bool isHtml = false)
        {
            SendSync(CreateMessage(from, recipients, subject, body, isHtml), null);
        }

        public static void SendSync(MailMessage message, Config config)
        {
            if (message == null) throw new ArgumentNullException("message");

            try
            {
                // A caller-supplied Config takes precedence; otherwise settings come from the
                // EmailSender.xml configuration.
                config = config ?? Config.Get(cEmailSenderConfigFilename);
                // Filter returns the same message object when neither permitted list has entries,
                // and a filtered copy otherwise, so the caller's message keeps its recipients.
                var filtered = Filter(message, config);
                // If filtering removed every To, CC and Bcc address, nothing is sent and no SMTP
                // client is created.
                if (filtered.Bcc.Count + filtered.CC.Count + filtered.To.Count == 0)
                {
                    Log.Warn("Not sending email '{0}'. No permitted recipients.", filtered.Subject);
                    return;
                }

                Log.Info("Sending email '{0}'...", filtered.Subject);
                // The client is disposed after each send, so no client is reused between messages.
                using (var client = CreateClient(config))
                {
                    client.Send(filtered);
                }
                Log.Info("...Email sent.");
            }
            catch (Exception ex)
            {
                // This also catches the ApplicationException that Filter raises for malformed
                // permitted entries, so a misconfigured list shows up only in the log.
                Log.Error("...Failed to send email.", ex);
            }
        }

        /// <summary>
        /// Reads both permitted lists and validates every entry, then keeps only recipients
        /// matching either list; when both lists are empty the original message is returned
        /// unfiltered.
        /// </summary>
        private static MailMessage Filter(MailMessage message, Config config)
        {
            // Get the lists
            var permittedEmailsStr = config.GetString(cPermittedRecipientsKey, "");
            var permittedEmails = StringHelper.SplitAndTrim(permittedEmailsStr, cPermittedRecipientDelim);
            var permittedEmailDomainsStr = config.GetString(cPermittedRecipientDomainsKey, "");
            var permittedEmailDomains = StringHelper.SplitAndTrim(permittedEmailDomainsStr, cPermittedRecipientDelim);

            // Validate the lists
            foreach (var permittedEmail in permittedEmails)
            {
                try
                {
                    // Constructed only to check that the entry parses as an address; the object is
                    // discarded.
                    var addr = new MailAddress(permittedEmail);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(string.Format("Permitted email recipient '{0}' is malformed", permittedEmail), ex);
                }
            }

            foreach (var permittedEmailDomain in permittedEmailDomains)
            {
                try
                {
                    var addr = new MailAddress("someone@" + permittedEmailDomain);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(string.Format("Permitted email recipient domain '{0}' is malformed", permittedEmailDomain), ex);
                }
            }

            if (permittedEmails.Length == 0 && permittedEmailDomains.Length == 0)
            {
                // No filtering needed
                return message;
            }

            // Filter    
            var ret = Clone(message);
            // Bcc, CC and To of the clone are each filtered in place with the same rules.
            Filter(ret.Bcc, permittedEmails, permittedEmailDomains);
            Filter(ret.CC, permittedEmails, permittedEmailDomains);
            Filter(ret.To, permittedEmails, permittedEmailDomains);
            return ret;
        }

        private static void Filter(MailAddressCollection recipients, string[] permittedRecipients, string[] permittedRecipientDomains)
        {
            // Snapshot taken because the collection is cleared and refilled while the loop walks
            // the original entries.
            var copy = new System.Collections.Generic.List<MailAddress>(recipients);
            recipients.Clear();
            foreach (var recipient in copy)
            {
                var ok = false;
                foreach (var permittedRecipient in permittedRecipients)
                {
                    // Permitted entries may be written in display-name form; their addresses are compared.
                    if (string.Equals(recipient.Address, new MailAddress(permittedRecipient).Address, StringComparison.InvariantCultureIgnoreCase))
                    {
                        recipients.Add(recipient);
                        ok = true;
                        break;
                    }
                }
                if (!ok)
                {
                    foreach (var permittedRecipientDomain in permittedRecipientDomains)
                    {
                        if (recipient.Address.EndsWith("@" + permittedRecipientDomain, StringComparison.InvariantCultureIgnoreCase))
                        {
                            recipients.Add(recipient);
                            ok = true;
                            break;
                        }
                    }
                }
                // Each dropped recipient is logged on its own.
                if (!ok)
                {
                    Log.Warn("Not sending email to '{0}'. Recipient not permitted.", recipient);
                }
            }
        }

        /// <summary>
        /// Makes a new MailMessage with the same settings; the collections receive the same
        /// address, attachment and view objects rather than copies of them.
        /// </summary>
        private static MailMessage Clone(MailMessage message)
        {
            var ret = new MailMessage();
            CopyTo(ret.AlternateViews, message.AlternateViews);
            CopyTo(ret.Attachments, message.Attachments);
            CopyTo(ret.Bcc, message.Bcc);
            ret.Body = message.Body;
            ret.BodyEncoding = message.BodyEncoding;
            CopyTo(ret.CC, message.CC);
            ret.DeliveryNotificationOptions = message.DeliveryNotificationOptions;
            ret.From = message.From;
            // Adds all headers of the source in one call.
            ret.Headers.Add(message.Headers);
            ret.HeadersEncoding = message.HeadersEncoding;
            ret.IsBodyHtml = message.IsBodyHtml;
            ret.Priority = message.Priority;
            if (message.ReplyTo != null) ret.ReplyTo = message.ReplyTo; // Mono's ReplyTo setter throws on null
            CopyTo(ret.ReplyToList, message.ReplyToList);
            ret.Sender = message.Sender;
            ret.Subject = message.Subject;
            ret.SubjectEncoding = message.SubjectEncoding;
            CopyTo(ret.To, message.To);
            return ret;
        }

        /// <summary>
        /// Appends the items of src to dest in order, keeping whatever dest already holds.
        /// </summary>
        private static void CopyTo<T>(Collection<T> dest, Collection<T> src)
        {
            foreach (var i in src) dest.Add(i);
        }

        /// <summary>
        /// Each string goes through the MailAddress constructor, so malformed addresses throw here;
        /// all recipients go to To.
        /// </summary>
        private static MailMessage CreateMessage(string from, string[] recipients, string subject, string body, bool isHtml)
        {
            var ret = new MailMessage();
            ret.From = new MailAddress(from);
            foreach (var recipient in recipients) ret.To.Add(new MailAddress(recipient));
            ret.Subject = subject;
            ret.Body = body;
            ret.IsBodyHtml = isHtml;
            return ret;
        }

        private static SmtpClient CreateClient(Config config)
        {
            // The host is read with DemandString; the port falls back to 25 when not configured.
            var ret = new SmtpClient(config.DemandString(cHostKey), config.GetInt(cPortKey, cDefaultPort));

            var timeoutSec = config.GetDouble(cTimeoutSecKey, 0.0, double.MaxValue, false, false, cDefaultTimeoutSec);
            // Seconds become milliseconds with the fraction truncated, e.g. 2.5 gives 2500 and
            // 0.0005 gives 0.
            ret.Timeout = (int)(timeoutSec * 1000.0);

            ret.EnableSsl = config.GetBool(cUseSslKey, cDefaultUseSsl);

            // A non-empty user name switches to explicit credentials with the configured password;
            // a blank or missing one uses default credentials.
            var userName = config.GetString(cUserNameKey);
            if (!string.IsNullOrEmpty(userName))
            {
                ret.UseDefaultCredentials = false;
                ret.Credentials = new NetworkCredential(userName, config.DemandString(cPasswordKey));
            }
            else
            {
                ret.UseDefaultCredentials = true;
            }

            return ret;
        }
    }
}
