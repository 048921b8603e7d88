/*
 * Runs fmMain in an AppDomain whose config file routes it to a local EvmeViaServer, presses its
 * buttons through reflection and checks the status label and list boxes. The constructor starts
 * the server, writes the config file, creates the domain and builds a Window in it; Dispose undoes
 * these in reverse. HIDSTUB_DEVICE, set from the shared ShoutDeviceFixture, is process-wide, so
 * the form in the other domain sees it too.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvmeVia.ShoutInterface;
using ShoutConfigurator;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives fmMain's own handlers on the service stand-in and the device stand-in.
    /// </summary>
    [Collection("Shout device")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Not the 58031 of ServiceTests, which sits outside this collection and whose server can
        /// run at the same time.
        /// </summary>
        private const string Prefix = "http://localhost:58032/";
        /// <summary>
        /// xUnit makes a new instance per test, so each test starts and disposes its own server.
        /// </summary>
        private readonly EvmeViaServer mServer = new EvmeViaServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.xml"), Prefix);
        // Mono: in an AppDomain with no entry assembly, the configuration system that the first SOAP client installs reads this file
        private readonly string mConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System.Web.dll.config");
        private readonly AppDomain mDomain;
        private readonly Window mWindow;

        public MainWindowTests(ShoutDeviceFixture device)
        {
            Environment.SetEnvironmentVariable("HIDSTUB_DEVICE", device.DevicePath);
            mServer.Start();
            // The program reads its routing URL from its config file, so the window runs in an AppDomain over a config file of its own.
            File.WriteAllText(mConfigFile, "<configuration><appSettings><add key=\"clientRoutingServerURL\" value=\"" + Prefix + "ClientRouting.asmx\" /></appSettings></configuration>");
            mDomain = AppDomain.CreateDomain("window", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = mConfigFile });
            // fmMain is built inside the new domain, so it reads the routing URL written above;
            // mWindow is a proxy, so only strings and string arrays cross.
            mWindow = (Window)mDomain.CreateInstanceAndUnwrap(typeof(Window).Assembly.FullName, typeof(Window).FullName);
        }

        public void Dispose()
        {
            // The form goes before the config file and the server it uses.
            AppDomain.Unload(mDomain);
            File.Delete(mConfigFile);
            mServer.Dispose();
        }

        public class Window : MarshalByRefObject
        {
            private readonly fmMain mForm = new fmMain();

            /// <summary>
            /// Calls the private handler named after the button, so "btnLoad" runs btnLoad_Click
            /// with a null sender, and returns lblStatus as the handler left it; the Controls
            /// string indexer looks only at the form's direct children.
            /// </summary>
            public string Click(string button, string user = "pilot", string password = "secret")
            {
                mForm.Controls["txtUserName"].Text = user;
                mForm.Controls["txtPassword"].Text = password;
                typeof(fmMain).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mForm, new object[] { null, EventArgs.Empty });
                return mForm.Controls["lblStatus"].Text;
            }

            public string[] Items(string list)
            {
                return ((ListBox)mForm.Controls[list]).Items.Cast<object>().Select(item => item.ToString()).ToArray();
            }
        }

        [Fact]
        public void LoadFillsBothListsWithTheServiceDataForTheDeviceSerial()
        {
            Assert.Equal("Loaded 2 addresses and 2 canned messages for serial number " + ShoutDeviceFixture.Serial, mWindow.Click("btnLoad"));
            Assert.Equal(new[] { "1. Base +6421555010 base@example.org Wellington", "2. Hangar +6421555011 hangar@example.org Hamilton" }, mWindow.Items("lstAddresses"));
            Assert.Equal(new[] { "1. Safe: All well", "2. Late: Running late" }, mWindow.Items("lstCannedMessages"));
        }

        [Fact]
        public void WritePutsTheLoadedDataAndSettingsOnTheDevice()
        {
            mWindow.Click("btnLoad");
            // Write uses what this Load put in the form; without it Write stops, as the last test
            // shows.
            Assert.Equal("Configuration written to serial number " + ShoutDeviceFixture.Serial, mWindow.Click("btnWrite"));

            // The device serves one connection at a time, so this connects only after the form's
            // write is done.
            var shout = new Shout();
            shout.Connect();
            try
            {
                shout.EnterCommandMode();
                shout.ExecuteCommand(ShoutCommandConstants.ReadAddressBook, true);
                Assert.Equal("\r\n^MABR: 1,\"Base\",\"+6421555010\",\"base@example.org\",\"Wellington\"\r\n" +
                    "\r\n^MABR: 2,\"Hangar\",\"+6421555011\",\"hangar@example.org\",\"Hamilton\"\r\n\r\nOK\r\n", shout.CommandResponse);
                shout.ExecuteCommand(ShoutCommandConstants.ReadCannedMessages, true);
                Assert.Equal("\r\n^MCMR: 1,1,\"Safe\",\"All well\"\r\n\r\n^MCMR: 2,2,\"Late\",\"Running late\"\r\n\r\nOK\r\n", shout.CommandResponse);
                shout.ExecuteCommand("AT^ERF?^IGPS?^MUSNM?^MUSACI?", true);
                Assert.Equal("\r\n^ERF: 1\r\n\r\n^IGPS: 1\r\n\r\n^MUSNM: EvmeVia Global\r\n\r\n^MUSACI: Serial " + ShoutDeviceFixture.Serial + "\r\n\r\nOK\r\n", shout.CommandResponse);
            }
            finally
            {
                // In finally, so the device is freed for the next test even when an assertion
                // fails.
                shout.Disconnect();
            }
        }

        [Fact]
        public void LoadAndWriteStopWithTheirStatus()
        {
            Assert.Equal("Nothing loaded: press Load first", mWindow.Click("btnWrite"));
            Assert.Equal("The user name or password was rejected", mWindow.Click("btnLoad", password: "wrong"));
            Assert.Empty(mWindow.Items("lstAddresses"));

            // With the variable cleared the form finds no device; the next test's constructor sets
            // it again.
            Environment.SetEnvironmentVariable("HIDSTUB_DEVICE", null);
            Assert.Equal("No Shout device found", mWindow.Click("btnLoad"));
        }
    }
}
