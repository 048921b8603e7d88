/*
 * Bit and byte-order helpers for CRC values: bit mirroring, and conversion of a ulong to and from
 * eight big-endian bytes.
 */
using System;

namespace ALRITRA.Frameworks.Core.Cryptography
{
    public class CrcHelper
    {
        /// <summary>
        /// Mirrors the low valueLength bits and drops any higher ones, so 0b0011 with length 4
        /// gives 0b1100.
        /// </summary>
        public static ulong ReverseBits(ulong ul, int valueLength)
        {
	        ulong value = 0;
	
	        for (int i = valueLength - 1; i >= 0; i--)
	        {
		        value |= ((ul & 1) << i);
		        ul >>= 1;
	        }
	
	        return value;
        }

        public static byte[] ToBigEndianBytes(ulong value)
        {
            byte[] array = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(array);
            return array;
	    }

        public static ulong FromBigEndian(byte[] hashBytes, int hashSize)
        {
	        ulong value = 0;

	        // Reads exactly the first eight bytes, most significant first, so hashBytes needs at
	        // least eight.
	        for (int i = 0; i < sizeof(ulong); i++)
	        {
                value |= ((ulong)hashBytes[i]) << (sizeof(ulong) * 8 - 8 * (i + 1));
	        }

	        return value;
        }
    }
}
