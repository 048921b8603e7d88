/*
 * ShoutDeviceFixture starts the ShoutDevice program once for the "Shout device" collection and
 * keeps the device path it prints first; MainWindowTests shares that collection, so tests using
 * the device never overlap. Each ShoutTests instance points HIDSTUB_DEVICE at that path, drives
 * its own Shout and checks CommandResponse, and Dispose disconnects to free the device's single
 * connection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EvmeVia.ShoutInterface;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the device stand-in (stubs/bin/ShoutDevice, beside the HID shim found on LD_LIBRARY_PATH)
    /// with its link in a folder of its own.
    /// </summary>
    public sealed class ShoutDeviceFixture : IDisposable
    {
        /// <summary>
        /// Given to the program as its first argument and expected back as the IMEI answer.
        /// </summary>
        public const string Serial = "300234010753370"; // an installation of stubs/EvmeViaServer/accounts.xml
        public readonly string DevicePath;
        /// <summary>
        /// Random name under the temp folder; Dispose deletes it with its contents.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Process mDevice;

        public ShoutDeviceFixture()
        {
            // Mono: each async FileStream read blocks a pool thread, which the other tests running beside these also use
            ThreadPool.SetMinThreads(16, 16);
            Directory.CreateDirectory(mFolder);
            // The program is taken from the first LD_LIBRARY_PATH entry; with the variable unset
            // this line throws.
            var stubs = Environment.GetEnvironmentVariable("LD_LIBRARY_PATH").Split(':')[0];
            // Quoted because a temp path can contain spaces.
            mDevice = Process.Start(new ProcessStartInfo(Path.Combine(stubs, "ShoutDevice"), Serial + " \"" + mFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Blocks until the program prints its first line, so the constructor returns once the
            // device path is known.
            DevicePath = mDevice.StandardOutput.ReadLine();
            // Draining the rest on a background thread keeps the program from stalling on a full
            // pipe without holding the test process open.
            new Thread(() => mDevice.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // The folder is deleted only once the program has ended.
            mDevice.Kill();
            mDevice.WaitForExit();
            Directory.Delete(mFolder, true);
        }
    }

    /// <summary>
    /// The device stand-in serves one connection at a time, and HIDSTUB_DEVICE is the process's: its tests run one after another.
    /// </summary>
    [CollectionDefinition("Shout device")]
    public class ShoutDeviceCollection : ICollectionFixture<ShoutDeviceFixture> { }

    [Collection("Shout device")]
    public class ShoutTests : IDisposable
    {
        // 83 characters, so the line goes out in two reports and its listing comes back in two.
        private static readonly string sAddress = string.Format(ShoutCommandConstants.AddAddressFormatStr,
            3, "Maritime Rescue Centre Wellington", "+6445778030", "rcc@example.org", "SAR");
        private readonly Shout mShout = new Shout();

        public ShoutTests(ShoutDeviceFixture device)
        {
            // Set for every test, as ConnectWithoutTheDeviceLeavesConnectedFalse clears it
            // process-wide.
            Environment.SetEnvironmentVariable("HIDSTUB_DEVICE", device.DevicePath);
        }

        public void Dispose()
        {
            mShout.Disconnect();
        }

        [Fact]
        public void ConnectFindsTheDeviceAndReadsItsSerialNumber()
        {
            mShout.Connect();
            Assert.True(mShout.Connected);

            mShout.EnterCommandMode();
            Assert.Contains("COMMAND MODE", mShout.CommandResponse);

            mShout.ExecuteCommand(ShoutCommandConstants.RequestIMEI, true);
            Assert.Equal("\r\n" + ShoutDeviceFixture.Serial + "\r\n\r\nOK\r\n", mShout.CommandResponse);
        }

        [Fact]
        public void AddressLongerThanOneReportIsStoredAndReadBack()
        {
            // Guards the premise above: other text would no longer span two reports.
            Assert.Equal(83, sAddress.Length);
            mShout.Connect();

            // Both tests using entry 3 write it themselves, so neither depends on the order they
            // run in.
            mShout.ExecuteCommand(sAddress, true);
            Assert.Contains("OK", mShout.CommandResponse);

            mShout.ExecuteCommand(ShoutCommandConstants.ReadAddressBook, true);
            Assert.Contains("^MABR: 3,\"Maritime Rescue Centre Wellington\",\"+6445778030\",\"rcc@example.org\",\"SAR\"\r\n",
                mShout.CommandResponse);
        }

        [Fact]
        public void UnknownCommandAnswersError()
        {
            mShout.Connect();

            mShout.ExecuteCommand("AT^XYZ=1", true);

            // Only ERROR comes back, with no OK.
            Assert.Equal("\r\nERROR\r\n", mShout.CommandResponse);
        }

        [Fact]
        public void ConnectWithoutTheDeviceLeavesConnectedFalse()
        {
            Environment.SetEnvironmentVariable("HIDSTUB_DEVICE", null);

            mShout.Connect();

            Assert.False(mShout.Connected);
        }

        [Fact]
        public void DisconnectEndsTheConnectionAndANewConnectWorks()
        {
            mShout.Connect();
            mShout.ExecuteCommand(sAddress, true);

            // Entry 3 is found after reconnecting, so the device kept it across connections.
            mShout.Disconnect();
            Assert.False(mShout.Connected);

            mShout.Connect();
            Assert.True(mShout.Connected);
            mShout.ExecuteCommand(ShoutCommandConstants.ReadAddressBook, true);
            Assert.Contains("^MABR: 3,\"Maritime Rescue Centre Wellington\",\"+6445778030\",\"rcc@example.org\",\"SAR\"\r\n",
                mShout.CommandResponse);
        }
    }
}
