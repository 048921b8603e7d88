/*
 * Holds the values that describe one CRC variant: width, polynomial, initial value, input and
 * output reflection flags, and final XOR. They are set only through the constructor.
 */
namespace ALRITRA.Frameworks.Core.Cryptography
{
    public class CrcParameters
    {
        public CrcParameters(int hashSize, ulong poly, ulong init, bool refIn, bool refOut, ulong xorOut)
        {
            this.Init = init;
            this.Poly = poly;
            this.RefIn = refIn;
            this.RefOut = refOut;
            this.XorOut = xorOut;
            this.HashSize = hashSize;
        }

        public int HashSize { get; private set; }
        public ulong Init { get; private set; }
        public ulong Poly { get; private set; }
        public bool RefIn { get; private set; }
        public bool RefOut { get; private set; }
        public ulong XorOut { get; private set; }

        /// <summary>
        /// A 16-bit variant with polynomial 0x1021, init and final XOR both 0xFFFF, and reflected
        /// input and output.
        /// </summary>
        public static CrcParameters Crc16X25 = new CrcParameters(16, 0x1021, 0xFFFF, true,true, 0xffff);
    }
}
