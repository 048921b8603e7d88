/*
 * Sends ASCII text commands to the device over the USB link of its base class and collects the
 * text it sends back. The DataReceived handler, on the read side, appends each chunk to mReceived
 * under mReceivedLock and signals waiting callers when it sees OK, ERROR or COMMAND MODE.
 * ExecuteCommand clears the reply, resets the OK event, sends the command with a carriage return,
 * and can block until an OK or ERROR reply or a 10-second timeout. EnterCommandMode sends "+++"
 * and waits up to 2.5 s for the COMMAND MODE reply.
 */
using System;
using System.Text;
using System.Threading;
using EvmeVia.ShoutInterface.Properties;

namespace EvmeVia.ShoutInterface
{
    public class Shout : USBInterface
    {
        private const string sOK = "OK";
        private const string sError = "ERROR";
        private const string sCommandMode = "COMMAND MODE";

        private const int sOKTimeoutms = 10 * 1000;
        private const int sCommandModeTimeoutms = 2500;

        private readonly object mReceivedLock = new object();
        private string mReceived = string.Empty;
        /// <summary>
        /// Holds all reply text gathered since the last ExecuteCommand, including the OK or ERROR
        /// that ended it, because it is copied before mReceived is cleared.
        /// </summary>
        public string CommandResponse = string.Empty;

        private readonly ManualResetEvent mOkReceived = new ManualResetEvent(false);
        private readonly AutoResetEvent mCommandModeReceived = new AutoResetEvent(false);

        public Shout() : base(Resources.ShoutVendorId, Resources.ShoutDeviceId)
        {
            DataReceived += Shout_DataReceived;
        }

        private void Shout_DataReceived(byte[] data)
        {
            lock (mReceivedLock)
            {
                mReceived += Encoding.ASCII.GetString(data);
                CommandResponse = mReceived;

                // ERROR sets the same event as OK, so WaitForOK returns normally after a failed
                // command; only CommandResponse tells the two apart.
                if (mReceived.Contains(sError))
                {
                    mReceived = string.Empty;
                    mOkReceived.Set();
                }

                if (mReceived.Contains(sOK))
                {
                    mReceived = string.Empty;
                    mOkReceived.Set();
                }

                if (mReceived.Contains(sCommandMode))
                {
                    mReceived = string.Empty;
                    mCommandModeReceived.Set();
                }
            }
        }

        public void Write(string command)
        {
            EnqueueWrite(Encoding.ASCII.GetBytes(command));
        }

        private void WaitForOK()
        {
            if(!mOkReceived.WaitOne(sOKTimeoutms))
            {
                throw new ApplicationException("Timeout occurred during sync. Please retry.");
            }
        }

        public void WaitForCommandMode()
        { 
            if(!mCommandModeReceived.WaitOne(sCommandModeTimeoutms))
            {
            }
        }

        public void ExecuteCommand(string command, bool waitForOK)
        {
            // Cleared under the read thread's lock, with any unfinished reply text, so this
            // command's response starts empty.
            lock (mReceivedLock)
            {
                mReceived = string.Empty;
                CommandResponse = string.Empty;
            }

            if (waitForOK)
            {
                // Reset before sending, so an OK left from an earlier command cannot end this wait
                // at once.
                mOkReceived.Reset();
            }

           
            // EnqueueWrite splits the bytes into 62-byte payloads of 65-byte packets and then
            // queues one read request; if not connected it queues nothing.
            Write(command + "\r");

            if (waitForOK)
            {
                WaitForOK();
            }
        }

        public void EnterCommandMode()
        {
            Write("+++");
            WaitForCommandMode();
        }
    }
}
