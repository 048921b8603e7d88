using System;
using System.IO;

namespace ALRITRA.Frameworks.Core.Io
{
    /// <summary>
    /// BinaryReader reads little-endian, so the L methods pass through and the B methods reverse
    /// the bytes.
    /// </summary>
    public static class EndianIoHelper
    {
        /// <summary>
        /// Reverses the bytes until the other byte order is restored.
        /// </summary>
        public static ulong ReverseBytes(ulong l) {
            // Example: 0x0102030405060708 becomes 0x0807060504030201. Each mask isolates one byte,
            // which is moved to its mirrored position.
            return (l & 0xff00000000000000ul) >> 56 |
               (l & 0x00ff000000000000ul) >> 40 |
               (l & 0x0000ff0000000000ul) >> 24 |
               (l & 0x000000ff00000000ul) >> 8 |
               (l & 0x00000000ff000000ul) << 8 |
               (l & 0x0000000000ff0000ul) << 24 |
               (l & 0x000000000000ff00ul) << 40 |
               (l & 0x00000000000000fful) << 56;
        }

        /// <summary>
        /// Reverses the bytes until the other byte order is restored.
        /// </summary>
        public static uint ReverseBytes(uint i) {
            // Example: 0x11223344 becomes 0x44332211.
            return (i & 0xff000000u) >> 24 |
                 (i & 0x00ff0000u) >> 8 |
                 (i & 0x0000ff00u) << 8 |
                 (i & 0x000000ffu) << 24;
        }

        /// <summary>
        /// Reverses the bytes until the other byte order is restored.
        /// </summary>
        public static ushort ReverseBytes(ushort s) {
            return (ushort)((s & 0xff00u) >> 8 |
                          (s & 0x00ffu) << 8);
        }

        /// <summary>
        /// Reads a little-endian short.
        /// </summary>
        public static short ReadShortL(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return r.ReadInt16();
        }

        /// <summary>
        /// Reads a little-endian unsigned short.
        /// </summary>
        public static ushort ReadUShortL(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return r.ReadUInt16();
        }

        /// <summary>
        /// Reads a little-endian integer.
        /// </summary>
        public static int ReadIntL(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return r.ReadInt32();
        }

        /// <summary>
        /// Reads a little-endian unsigned integer.
        /// </summary>
        public static uint ReadUIntL(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return r.ReadUInt32();
        }

        /// <summary>
        /// Reads a little-endian long.
        /// </summary>
        public static long ReadLongL(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return r.ReadInt64();
        }

        /// <summary>
        /// Reads a little-endian unsigned long.
        /// </summary>
        public static ulong ReadULongL(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return r.ReadUInt64();
        }

        /// <summary>
        /// Reads a little-endian double.
        /// </summary>
        public static double ReadDoubleL(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return r.ReadDouble();
        }

        /// <summary>
        /// Reads a big-endian short.
        /// </summary>
        public static short ReadShortB(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            // Reversal is done on the unsigned value. The cast back reinterprets the bits, so 0xFF
            // 0xFE read as big-endian gives -2.
            return (short)ReverseBytes(r.ReadUInt16());
        }

        /// <summary>
        /// Reads a big-endian unsigned short.
        /// </summary>
        public static ushort ReadUShortB(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return ReverseBytes(r.ReadUInt16());
        }

        /// <summary>
        /// Reads a big-endian integer.
        /// </summary>
        public static int ReadIntB(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return (int)ReverseBytes(r.ReadUInt32());
        }

        /// <summary>
        /// Reads a big-endian unsigned integer.
        /// </summary>
        public static uint ReadUIntB(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return ReverseBytes(r.ReadUInt32());
        }

        /// <summary>
        /// Reads a big-endian long.
        /// </summary>
        public static long ReadLongB(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return (long)ReverseBytes(r.ReadUInt64());
        }

        /// <summary>
        /// Reads a big-endian unsigned long.
        /// </summary>
        public static ulong ReadULongB(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            return ReverseBytes(r.ReadUInt64());
        }

        /// <summary>
        /// Reads a big-endian double.
        /// </summary>
        public static double ReadDoubleB(BinaryReader r) {
            if (r == null) throw new ArgumentNullException("r");

            // The raw 64 bits are reversed and then reinterpreted as a double; converting the
            // value numerically would corrupt it.
            return BitConverter.Int64BitsToDouble((long)ReverseBytes(r.ReadUInt64()));
        }
    }
}
