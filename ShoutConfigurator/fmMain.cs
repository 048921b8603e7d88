/*
 * Reads a connected Shout's IMEI and uses it as the serial number to fetch that installation's
 * address book and the user's canned messages from the MyEvmeVia service. Later it turns those
 * lists and the form's device settings into a sequence of Shout commands. btnLoad_Click and
 * btnWrite_Click share one ShoutConfiguration: Load fills SerialNumber, Addresses and
 * CannedMessages, and Write refuses to run until both lists are filled. Each click opens its own
 * device session through ConnectShout and disconnects in a finally block, so no connection
 * outlives a click. Results and errors are shown through SetStatus.
 */
namespace ShoutConfigurator
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ALRITRA.Frameworks.Core.Domain;
    using ALRITRA.Proxies.MyEvmeVia;
    using ClientRoutingProxy;
    using EvmeVia.ShoutInterface;

    /// <summary>
    /// Loads an installation's address book and the user's canned messages from the MyEvmeVia
    /// service and writes them with the device settings to a Shout.
    /// </summary>
    public partial class fmMain : Form
    {
        /// <summary>
        /// Shared by both button handlers. It starts with ShoutConfiguration's defaults, and its
        /// list properties stay null until a Load succeeds, which is what btnWrite_Click checks.
        /// </summary>
        private readonly ShoutConfiguration mConfiguration = new ShoutConfiguration();

        public fmMain()
        {
            InitializeComponent();

            // The controls start from the configuration's defaults, so a Write without edits sends
            // them. A default outside a NumericUpDown's Minimum..Maximum range makes setting Value
            // throw ArgumentOutOfRangeException here.
            chkIncludeGps.Checked = mConfiguration.IncludeGps;
            nudEmergencyReportFlood.Value = mConfiguration.EmergencyReportFlood;
            nudTimeBetweenReports.Value = mConfiguration.TimeBetweenReports;
            nudTimeBetweenMailboxChecks.Value = mConfiguration.TimeBetweenMailboxChecks;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // A null result means no device was found and ConnectShout has already set the status.
            // Returning before the try keeps Disconnect from running on null.
            var shout = ConnectShout();
            if (shout == null)
                return;

            try
            {
                // The IMEI reply is reduced to its first line that is neither blank nor OK. That
                // value is stored as the serial number and sent to the service as the installation
                // id.
                shout.ExecuteCommand(ShoutCommandConstants.RequestIMEI, true);
                mConfiguration.SerialNumber = ReadReplyValue(shout.CommandResponse);

                var client = new MyEvmeVia();
                string url;
                // The routing helper takes the credentials and the proxy's default Url and returns
                // the service URL to use. A false result means the credentials were refused; the
                // proxy is pointed at the returned URL only after success.
                if (!ClientRoutingHelper.GetServiceUrl(txtUserName.Text, txtPassword.Text, client.Url, out url))
                {
                    SetStatus("The user name or password was rejected");
                    return;
                }
                client.Url = url;

                var addressBook = client.GetAddressBookForInstallation(txtUserName.Text, txtPassword.Text, mConfiguration.SerialNumber);
                // Succeeded has already put the service's code and details in the status, so a
                // failure just stops here, before the address and message data are changed.
                if (!Succeeded(addressBook))
                    return;
                var cannedMessages = client.GetCannedMessagesForUser(txtUserName.Text, txtPassword.Text);
                if (!Succeeded(cannedMessages))
                    return;

                var addresses = new List<Address>();
                // A null Contacts array counts as empty. Codes are numbered from 1 in the
                // service's order, so three contacts get codes 1, 2 and 3. Canned messages below
                // keep the service's Id as their code instead.
                foreach (var contact in addressBook.AddressBook.Contacts ?? new ContactInfo[0])
                    addresses.Add(new Address(addresses.Count + 1, contact.Name, contact.PhoneNumber, contact.Email, contact.Location));
                var messages = new List<ShoutConfigurator.CannedMessage>();
                foreach (var message in cannedMessages.CannedMessages ?? new ALRITRA.Proxies.MyEvmeVia.CannedMessage[0])
                    messages.Add(new ShoutConfigurator.CannedMessage(message.Id, message.Title, message.Message));
                // Addresses and CannedMessages are replaced only after both service calls and both
                // conversions have succeeded.
                mConfiguration.Addresses = addresses;
                mConfiguration.CannedMessages = messages;

                // The list boxes show the same entries that Write will send, one line per entry,
                // with the code first.
                lstAddresses.Items.Clear();
                foreach (var a in addresses)
                    lstAddresses.Items.Add(string.Format("{0}. {1} {2} {3} {4}", a.Code, a.Name, a.PhoneNumber, a.Email, a.Location));
                lstCannedMessages.Items.Clear();
                foreach (var m in messages)
                    lstCannedMessages.Items.Add(string.Format("{0}. {1}: {2}", m.Code, m.Title, m.Message));
                SetStatus(string.Format("Loaded {0} addresses and {1} canned messages for serial number {2}", addresses.Count, messages.Count, mConfiguration.SerialNumber));
            }
            catch (Exception ex)
            {
                SetStatus(ex.Message);
            }
            finally
            {
                // Runs on every path after a successful connect, including the early returns above
                // and any exception.
                shout.Disconnect();
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Both lists are null until a Load has succeeded. An empty list still passes this
            // check, so the device's book is erased and nothing is added.
            if (mConfiguration.Addresses == null || mConfiguration.CannedMessages == null)
            {
                SetStatus("Nothing loaded: press Load first");
                return;
            }

            // The current control values are copied back so the configuration that is written
            // matches what the form shows.
            mConfiguration.IncludeGps = chkIncludeGps.Checked;
            mConfiguration.EmergencyReportFlood = (int)nudEmergencyReportFlood.Value;
            mConfiguration.TimeBetweenReports = (int)nudTimeBetweenReports.Value;
            mConfiguration.TimeBetweenMailboxChecks = (int)nudTimeBetweenMailboxChecks.Value;

            // The whole command list is built before the device is connected. The address book is
            // erased and refilled first, then the canned messages, then the report settings and
            // the three user fields.
            var commands = new List<string> { ShoutCommandConstants.EraseAddressBook };
            foreach (var a in mConfiguration.Addresses)
                commands.Add(string.Format(ShoutCommandConstants.AddAddressFormatStr, a.Code, a.Name, a.PhoneNumber, a.Email, a.Location));
            commands.Add(ShoutCommandConstants.EraseCannedMessages);
            for (int i = 0; i < mConfiguration.CannedMessages.Count; i++)
            {
                var m = mConfiguration.CannedMessages[i];
                // Slot number and code differ: messages with Ids 17 and 42 are written to slots 1
                // and 2 with codes 17 and 42.
                commands.Add(string.Format(ShoutCommandConstants.AddCannedMessageFormatStr, i + 1, m.Code, m.Title, m.Message));
            }
            commands.Add(string.Format(ShoutCommandConstants.EmergencyReportFloodFormatStr, mConfiguration.EmergencyReportFlood));
            // The GPS flag is sent as 1 or 0.
            commands.Add(string.Format(ShoutCommandConstants.IncludeGPS, mConfiguration.IncludeGps ? 1 : 0));
            // A negative interval leaves its command out of the list.
            if (mConfiguration.TimeBetweenReports >= 0)
                commands.Add(string.Format(ShoutCommandConstants.TimeBetweenReports, mConfiguration.TimeBetweenReports));
            if (mConfiguration.TimeBetweenMailboxChecks >= 0)
                commands.Add(string.Format(ShoutCommandConstants.TimeBetweenReportsAwake, mConfiguration.TimeBetweenMailboxChecks));
            // The user name, phone number and address/city fields are filled with CompanyName,
            // Website and SerialNumber respectively. This form does not assign CompanyName or
            // Website.
            commands.Add(string.Format(ShoutCommandConstants.UserNameFormatStr, mConfiguration.CompanyName));
            commands.Add(string.Format(ShoutCommandConstants.UserPhoneNumberFormatStr, mConfiguration.Website));
            commands.Add(string.Format(ShoutCommandConstants.UserAddressCityFormatStr, mConfiguration.SerialNumber));

            var shout = ConnectShout();
            if (shout == null)
                return;

            try
            {
                foreach (var command in commands)
                {
                    shout.ExecuteCommand(command, true);
                    // Sending stops at the first reply containing ERROR (case-sensitive). Commands
                    // sent before it, including the erase commands, are not undone.
                    if (shout.CommandResponse.Contains("ERROR"))
                    {
                        SetStatus(string.Format("The device answered ERROR to {0}", command));
                        return;
                    }
                }
                SetStatus(string.Format("Configuration written to serial number {0}", mConfiguration.SerialNumber));
            }
            catch (Exception ex)
            {
                SetStatus(ex.Message);
            }
            finally
            {
                shout.Disconnect();
            }
        }

        /// <summary>
        /// Connects the first Shout found and puts it in command mode; null when none is found.
        /// </summary>
        private Shout ConnectShout()
        {
            var shout = new Shout();
            shout.Connect();
            if (!shout.Connected)
            {
                SetStatus("No Shout device found");
                return null;
            }
            // Command mode is entered only for a connected device, so callers can issue
            // ExecuteCommand right away.
            shout.EnterCommandMode();
            return shout;
        }

        /// <summary>
        /// The first line of a reply that is neither empty nor OK.
        /// </summary>
        private static string ReadReplyValue(string reply)
        {
            // Splitting on CR and LF separately yields empty pieces between each CR LF pair, which
            // the blank test skips. A reply of \r\nABC\r\n\r\nOK\r\n gives ABC, and one holding
            // only OK or blank lines gives an empty string. A null reply throws, which the
            // caller's catch reports.
            foreach (var line in reply.Split('\r', '\n'))
            {
                if (line.Trim().Length > 0 && line.Trim() != "OK")
                    return line.Trim();
            }
            return string.Empty;
        }

        private bool Succeeded(ALRITRA.Proxies.MyEvmeVia.Response response)
        {
            // Codes are compared by Value, not by reference, so any ResponseCode with the success
            // value counts.
            if (response.Code.Value == CommonResponseCodes.Success.Value)
                return true;
            // On failure the status shows the code's name, its number and the details, and false
            // tells the caller to stop.
            SetStatus(string.Format("The service answered {0} ({1}): {2}", response.Code.Name, response.Code.Value, response.Details));
            return false;
        }

        private void SetStatus(string text)
        {
            lblStatus.Text = text;
        }
    }
}
