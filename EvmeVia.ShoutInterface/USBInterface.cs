using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace EvmeVia.ShoutInterface
{
    /// <summary>
    /// Wraps an HID device handle opened for overlapped I/O. Writes go through a queue that a
    /// dedicated thread drains one 65-byte packet at a time. Reads are chained BeginRead calls,
    /// each one started after the previous completes.
    /// </summary>
    public class USBInterface
    {
        //
        // Declaration
        //

        // Enum wrapper
        [Flags]
        enum EFileAccess : uint
        {
            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
            GenericAll = 0x10000000,
        }

        // Creation disposition
        enum ECreationDisposition : uint
        {
            New = 1,
            CreateAlways = 2,
            OpenExisting = 3,
            OpenAlways = 4,
            TruncateExisting = 5,
        }

        // Flags and attributes
        [Flags]
        enum EFileAttributes : uint
        {
            Readonly = 0x00000001,
            Hidden = 0x00000002,
            System = 0x00000004,
            Directory = 0x00000010,
            Archive = 0x00000020,
            Device = 0x00000040,
            Normal = 0x00000080,
            Temporary = 0x00000100,
            SparseFile = 0x00000200,
            ReparsePoint = 0x00000400,
            Compressed = 0x00000800,
            Offline = 0x00001000,
            NotContentIndexed = 0x00002000,
            Encrypted = 0x00004000,
            Write_Through = 0x80000000,
            Overlapped = 0x40000000,
            NoBuffering = 0x20000000,
            RandomAccess = 0x10000000,
            SequentialScan = 0x08000000,
            DeleteOnClose = 0x04000000,
            BackupSemantics = 0x02000000,
            PosixSemantics = 0x01000000,
            OpenReparsePoint = 0x00200000,
            OpenNoRecall = 0x00100000,
            FirstPipeInstance = 0x00080000
        }

        // File share attributes, are reversed schemantics according to SDK
        [Flags]
        enum EFileShare : uint
        {
            None = 0x00000000,
            Read = 0x00000001,
            Write = 0x00000002,
            Delete = 0x00000004,
        }

        enum ErrorCodes : uint
        {
            IoPending = 997,
            Success = 0,
            IoIncomplete = 996,
            DeviceNotConnected = 1167,
            NoMoreItems = 259,
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Ansi)]
        static extern SafeFileHandle CreateFile(
            string lpFileName,
            EFileAccess dwDesiredAccess,
            EFileShare dwShareMode,
            IntPtr lpSecurityAttributes,
            ECreationDisposition dwCreationDisposition,
            EFileAttributes dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        // Delegates
        public delegate void DataRecievedEventHandler(byte[] data);

        // Data Recieved Event
        public event DataRecievedEventHandler DataReceived;

        // Write event signaling
        private readonly EventWaitHandle mWriteQueued = new EventWaitHandle(false, EventResetMode.ManualReset);
        private readonly AutoResetEvent mWritesComplete = new AutoResetEvent(false);
        private readonly AutoResetEvent mReadsComplete = new AutoResetEvent(false);
        private object mQueueLock = new object();

        // Write variables
        private readonly Queue<byte[]> mWriteQueue = new Queue<byte[]>();
        private Thread mWriteThread;

        // Connection members
        private FileStream mUsbStream = null;
        private string mVendorId;
        private string mProductId;
        private string mDevicePath;

        // Async member
        private volatile bool mCancelIo = false;
        private volatile bool mStopReads = false;
        private byte[] mReadPacket; // Mono: the buffer of the current connection's read, see EndRead

        private const int sWriteTimeoutms = 300;
        private const int sReadTimeoutms = 500;
        private const int sWriteLoopTimeoutms = 200;

        /// <summary>
        /// Packet layout: byte 0 is always written as 0x00, byte 1 holds the type, byte 2 holds the
        /// payload length, and bytes 3..64 hold up to 62 payload bytes.
        /// </summary>
        private const int sUSBPacketSize = 65;
        private const int sUSBHeaderSize = 3;
        private const int sUSBPacketTypeIndex = 1;
        private const int sUSBPacketLengthIndex = 2;

        private const byte sUSBDataPacketType = 0x05;
        private const byte sUSBReadRequestPacketType = 0x04;

        //
        // Constructor
        //
        protected USBInterface(string vendorId, string productId)
        {
            mVendorId = vendorId;
            mProductId = productId;
        }

        //
        // Properties
        //
        public bool Connected
        {
            get
            {
                // Invariant: the stream and the write thread are either both set or both null.
                Debug.Assert((mUsbStream == null) == (mWriteThread == null));
                return mUsbStream != null;
            }
        }

        //
        // Public Methods
        //
        public void Connect()
        {
            // Connection was already be executed
            if (Connected)
            {
                return;
            }

            try
            {
                // Convert vid/pid to device path
                mDevicePath = USBPathGenerator.GetPath(mVendorId, mProductId);

                // Device not found
                if (mDevicePath == null)
                {
                    // A missing device leaves Connected false without throwing; callers must check
                    // Connected.
                    return;
                }

                // Overlapped is required because the FileStream below is opened async and reads
                // use BeginRead.
                var handle = CreateFile(
                    mDevicePath,
                    EFileAccess.GenericRead | EFileAccess.GenericWrite,
                    EFileShare.Read | EFileShare.Write,
                    System.IntPtr.Zero,
                    ECreationDisposition.OpenExisting,
                    EFileAttributes.Overlapped,
                    System.IntPtr.Zero);

                // Create the FileStream
                // Mono: buffers transfers of exactly bufferSize (one buffer shared by the read and write threads), .NET bypasses it; 1 keeps every packet unbuffered
                mUsbStream = new FileStream(handle, FileAccess.ReadWrite, 1, true);

                // Clear operation control variables
                mStopReads = false;
                mCancelIo = false;
                // These resets must come before SetFlowControl and StartRead enqueue packets. A
                // later reset of mWriteQueued would hide those packets from WriteLoop until the
                // next enqueue.
                mWriteQueued.Reset();
                mWritesComplete.Reset();
                mReadsComplete.Reset();

                // Queued ahead of StartRead's read request, so the device receives this packet
                // first. Both packets wait in the queue until the write thread starts.
                SetFlowControl();

                // Start the asynchronous data readers
                StartRead();

                // Start the write looper
                mWriteThread = new Thread(WriteLoop);
                mWriteThread.Start();
            }
            catch
            {
                // The connection failed, most likely because the interface is still being brought up
                // Stream and all components should be closed

                if (mUsbStream != null)
                {
                    mUsbStream.Close();
                    mUsbStream = null;
                }

                // Any failure leaves the object disconnected so that Connect can be called again.
                mWriteThread = null;
            }
        }

        public void Disconnect()
        {
            if (!Connected)
            {
                return;
            }

            // Stop reads first so the next completed read is not restarted. Then allow up to 300
            // ms for queued packets to drain.
            mStopReads = true;

            if (!mWritesComplete.WaitOne(sWriteTimeoutms))
            {
                Debug.WriteLine("WARNING: Writes have not completed, closing anyway.");
            }

            // WriteLoop checks this flag at least every 200 ms, so Join returns soon after.
            mCancelIo = true;

            mWriteThread.Join();
            mWriteThread = null;

            //  Clear queue
            lock (mQueueLock)
            {
                mWriteQueued.Reset();
                mWriteQueue.Clear();
            }

            // mReadsComplete is set only when an outstanding read completes. If the device sends
            // nothing, this wait times out after 500 ms and Close ends the read.
            if (!mReadsComplete.WaitOne(sReadTimeoutms))
            {
                Debug.WriteLine("WARNING: Reads have not completed, closing anyway.");
            }

            mUsbStream.Close();
            mUsbStream = null;
        }

        public void EnqueueWrite(byte[] buffer)
        {
            // Can't put it in the queue if it isn't connected
            if (!Connected)
            {
                return;
            }

            // Maximum size to write to device
            var dataPayloadSize = sUSBPacketSize - sUSBHeaderSize;

            // Iterate through the complete packet, with the payload size calculted above
            for (var packetOffset = 0; packetOffset < buffer.Length; packetOffset += dataPayloadSize)
            {
                // Check to see if it is a full 62 bytes of the message, used for the remainder if there is any
                var packetLength = Math.Min(buffer.Length - packetOffset, dataPayloadSize);

                // Create a new packet, 65 bytes
                var newPacket = new byte[sUSBPacketSize];
                newPacket[0] = 0x00;
                newPacket[sUSBPacketTypeIndex] = sUSBDataPacketType;
                // packetLength is at most 62, so the cast to byte never truncates.
                newPacket[sUSBPacketLengthIndex] = (byte)packetLength;

                // Need to copy the contents of the full message to the new, empty packet, starting 
                // at the header offset (3) and for the calculated payload size
                Array.Copy(buffer, packetOffset, newPacket, sUSBHeaderSize, packetLength);

                // Queue the packet
                EnqueuePacket(newPacket);
            }

            // Every write ends with a read request so that the device sends back its reply.
            EnqueueDataRequest();
        }

        //
        // Private Methods
        //

        // 
        // Generic Write methods
        //
        private void EnqueueDataRequest()
        {
            // A read request carries no length or payload; every byte after the type stays zero.
            var dataRequestMessage = new byte[sUSBPacketSize];

            dataRequestMessage[0] = 0x00;
            dataRequestMessage[sUSBPacketTypeIndex] = sUSBReadRequestPacketType;

            EnqueuePacket(dataRequestMessage);
        }

        /// <summary>
        /// The lock keeps the enqueue and the signal consistent with WritePacket's empty-queue
        /// check. Resetting mWritesComplete makes Disconnect wait for this packet.
        /// </summary>
        private void EnqueuePacket(byte[] packet)
        {
            // Can only send 65 bytes at a time
            if (packet.Length != sUSBPacketSize)
            {
                throw new ArgumentException(
                    "Packets must be exactly " + sUSBPacketSize 
                    + " bytes, this one was " + packet.Length + ".");
            }

            lock (mQueueLock)
            {
                // Reset the queue and add the data
                mWritesComplete.Reset();
                mWriteQueue.Enqueue(packet);

                // Start the data write loop
                mWriteQueued.Set();
            }
        }

        private void SetFlowControl()
        {
            // Its type byte 0x00 differs from the data (0x05) and read-request (0x04) types. The
            // value in byte 2 is sent as-is.
            var flowControlRegistersMessage = new byte[sUSBPacketSize];

            flowControlRegistersMessage[0] = 0x00;
            flowControlRegistersMessage[sUSBPacketTypeIndex] = 0x00;
            flowControlRegistersMessage[2] = 61;

            EnqueuePacket(flowControlRegistersMessage);
        }

        /// <summary>
        /// mWriteQueued is manual-reset, so it stays set while packets remain and one packet is
        /// written per pass. The timeout lets the loop see mCancelIo even when the queue is idle.
        /// </summary>
        private void WriteLoop()
        {
            // Start the write loop and write to device till the write request queue is empty
            do
            {
                // Signal that there is data
                if (mWriteQueued.WaitOne(sWriteLoopTimeoutms))
                {
                    WritePacket();
                }
            } while (!mCancelIo);
        }

        /// <summary>
        /// The packet is dequeued under the lock but written outside it, so EnqueuePacket is not
        /// blocked during device I/O.
        /// </summary>
        private void WritePacket()
        {
            byte[] packet = null;

            // Try to get buffered packet before it is disposed of
            lock (mQueueLock)
            {
                if (mWriteQueue.Count > 0)
                {
                    packet = mWriteQueue.Dequeue();
                }
            }

            // Null check
            if (packet != null)
            {
                try
                {
                    // Write the packet to the device
                    mUsbStream.Write(packet, 0, sUSBPacketSize);
                    mUsbStream.Flush();
                }
                catch (Exception)
                {
                    // A failed write stops the write loop, as a failed read does, and is not
                    // reported as a completed write.
                    mCancelIo = true;
                    return;
                }
            }

            // Re-checked under the lock: a packet queued after the dequeue keeps the signal set.
            // Only an empty queue clears it and reports completion.
            lock (mQueueLock)
            {
                // Signal the write complete if the queue is empty
                if (mWriteQueue.Count == 0)
                {
                    // Clear write queue
                    mWriteQueued.Reset();
                    mWritesComplete.Set();
                }
            }
        }

        // 
        // Generic Read methods
        //
        private void StartRead()
        {
            // Start sending out at least one request to set off the return flow, usb callback will do it
            // after the main looper starts going
            EnqueueDataRequest();

            // One read is outstanding at a time. The buffer is passed as state so EndRead gets the
            // same array that was filled.
            var packet = mReadPacket = new byte[sUSBPacketSize];
            mUsbStream.BeginRead(packet, 0, sUSBPacketSize, EndRead, packet);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so DataReceived subscribers run here as well. The finally
        /// block restarts the read even if a subscriber throws. An IOException stops both loops: no
        /// new read starts, and WriteLoop exits.
        /// </summary>
        private void EndRead(IAsyncResult iResult)
        {
            try
            {
                // Get the packet data
                var packet = (byte[])iResult.AsyncState;
                // Mono: Close does not cancel a pending read as Windows does; a read left from an earlier connection ends here
                if (packet != mReadPacket) throw new OperationCanceledException();

                // Complete read
                mUsbStream.EndRead(iResult);

                try
                {
                    // Signal that we have data
                    HandleDataReceived(packet);
                }
                finally
                {
                    // Start next read if not stopped
                    if (!mStopReads)
                    {
                        StartRead();
                    }
                    else
                    {
                        // Read loop is complete
                        mReadsComplete.Set();
                    }
                }
            }
            catch (IOException)
            {
                // Shut down the read/write
                mCancelIo = true;
            }
            catch (Exception e)
            {
                if (!(e is OperationCanceledException || e is NullReferenceException) && mCancelIo)
                {
                    throw;
                }
            }
        }

        // 
        // Data received handler methods
        //
        private void HandleDataReceived(byte[] packet)
        {
            // Non-data packets are logged and dropped. Zero-length data packets raise no event.
            if (packet[sUSBPacketTypeIndex] != sUSBDataPacketType)
            {
                Debug.WriteLine($"got packet of type: 0x0{packet[sUSBPacketTypeIndex]}");
                return;
            }

            // Get data packet length
            int dataLength = packet[sUSBPacketLengthIndex];

            if (dataLength > 0)
            {
                // Extract data
                var dataBuffer = new byte[dataLength];
                Array.Copy(packet, sUSBHeaderSize, dataBuffer, 0, dataLength);

                OnDataReceived(dataBuffer);
            }
        }

        private void OnDataReceived(byte[] data)
        {
            DataReceived?.Invoke(data);
        }

        //
        // Helpers
        //

        // Generic function to convert a byte array to a hex string
        private static string ByteArrayToHex(byte[] buffer)
        {
            var sb = new StringBuilder();

            foreach (var b in buffer)
            {
                sb.AppendFormat("{0} ", b.ToString("x"));
            }

            return sb.ToString();
        }
    }
}
