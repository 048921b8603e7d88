/*
 * Represents an inclusive span of bits: the base class checks and stores a start and end bit, and
 * each subclass turns start/end or offset/length input, in bits or bytes, into that pair.
 */
using System;

namespace ALRITRA.Frameworks.Core.Collections
{
    public abstract class BitRangeBase : IBitRange
    {
        private int mStartBit;
        private int mEndBit;

        public int StartBit { get { return mStartBit; } }
        public int EndBit { get { return mEndBit; } }

        /// <summary>
        /// Both ends are inclusive, so a one-bit range has start equal to end.
        /// </summary>
        public BitRangeBase(int startBit, int endBit)
        {
            if (startBit < 0)
                throw new ArgumentOutOfRangeException("startBit");
            if (endBit < startBit)
                throw new ArgumentOutOfRangeException("endBit");

            mStartBit = startBit;
            mEndBit = endBit;
        }
    }


    public class StartEndBitRange : BitRangeBase
    {
        public StartEndBitRange(int startBit, int endBit)
            : base(startBit, endBit)
        {
        }
    }

    public class StartEndByteRange : BitRangeBase
    {
        /// <summary>
        /// The +7 covers the whole last byte; bytes 1..2 give bits 8..23.
        /// </summary>
        public StartEndByteRange(int startByte, int endByte)
            : base(startByte * 8, (endByte * 8) + 7)
        {
        }
    }

    public class OffsetLengthBitRange : BitRangeBase
    {
        /// <summary>
        /// A bitCount of 0 gives an end below start, so the base throws.
        /// </summary>
        public OffsetLengthBitRange(int startBit, int bitCount)
            : base(startBit, startBit + bitCount - 1)
        {
        }
    }

    public class OffsetLengthByteRange : BitRangeBase
    {
        /// <summary>
        /// For example, startByte 2 with byteCount 1 gives bits 16..23.
        /// </summary>
        public OffsetLengthByteRange(int startByte, int byteCount)
            : base(startByte * 8, ((startByte + byteCount) * 8) - 1)
        {
        }
    }
}
