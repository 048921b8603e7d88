namespace ALRITRA.Frameworks.Core.Collections
{
	using System;
	using System.Text;

	/// <summary>
	/// A sequence stored as an array of bits.  
	/// </summary>
	public class BitSequence
	{
		private byte[] mBytes;
		private int mLength;

		/// <summary>
		/// Gets the underlying bytes that store the bit data.
		/// </summary>
		public byte[] Bytes { get { return this.mBytes; } }

		/// <summary>
		/// Gets the number of bits in this sequence.
		/// </summary>
		public int Length { get { return this.mLength; } }

		#region Constructors
		/// <summary>
		/// Creates a new bit sequence from the specified array. The bits in the sequence
		/// will be the same as the specified data, in bit order. 
		/// </summary>
		/// <param name="bytes"></param>
		/// <exception cref="System.ArgumentNullException">bytes is null</exception>
		/// <exception cref="System.ArgumentException">bytes has zero length</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">bitCount exceeds size of bytes</exception>
		public BitSequence(byte[] bytes)
			: this(bytes, bytes == null ? 0 : bytes.Length * 8)
		{
		}

		private BitSequence(byte[] bytes, int length)
		{
			if(bytes == null)
			{
				throw new ArgumentNullException("bytes");
			}

			if(bytes.Length == 0)
			{
				throw new ArgumentException("bytes must have nonzero length", "bytes");
			}

			if(length > (bytes.Length * 8))
			{
				throw new ArgumentOutOfRangeException("length");
			}

			this.mBytes = bytes;
			this.mLength = length;
		}
		#endregion Constructors

		#region Instantiation Methods
		/// <summary>
		/// Creates a bit sequence from a string of binary.  The string may contain whitespace.
		/// </summary>
		/// <param name="binary"></param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">binary is null or empty</exception>
		/// <exception cref="System.ArgumentException">binary is not valid</exception>
		public static BitSequence FromBinary(string binary)
		{
			binary = StringHelper.ReplaceWhitespace(binary, string.Empty);

			if(string.IsNullOrEmpty(binary))
			{
				throw new ArgumentNullException("binary");
			}

			try
			{
				var paddedString = (binary.Length % 8) > 0 ? binary.PadRight(binary.Length + 8 - (binary.Length % 8), '0') : binary;
				var bytes = new byte[paddedString.Length / 8];
				for(int index = 0; index < bytes.Length; index++)
				{
					var binaryByte = paddedString.Substring(index * 8, 8);
					bytes[index] = Convert.ToByte(binaryByte, 2);
				}

				return new BitSequence(bytes, binary.Length);
			}
			catch(Exception ex)
			{
				throw new ArgumentException("Invalid value", "binary", ex);
			}
		}
		/// <summary>
		/// Creates a bit sequence from a string of hex characters.  The string may contain whitespace.
		/// </summary>
		/// <param name="hex"></param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">hex is null or empty</exception>
		/// <exception cref="System.ArgumentException">hex is not valid</exception>
		public static BitSequence FromHex(string hex)
		{
			hex = StringHelper.ReplaceWhitespace(hex, string.Empty);

			if(string.IsNullOrEmpty(hex))
			{
				throw new ArgumentNullException("hex");
			}

			try
			{
				var paddedString = (hex.Length % 2) > 0 ? hex + "0" : hex;
				var bytes = new byte[paddedString.Length / 2];
				for(int index = 0; index < bytes.Length; index++)
				{
					var hexByte = paddedString.Substring(index * 2, 2);
					bytes[index] = Convert.ToByte(hexByte, 16);
				}

				return new BitSequence(bytes, hex.Length * 4);
			}
			catch(Exception ex)
			{
				throw new ArgumentException("Invalid value", "hex", ex);
			}
		}
		#endregion Instantiation Methods

		#region Get Methods
		/// <summary>
		/// Gets whether the value of the specified bit is 1 or 0.
		/// </summary>
		/// <param name="bit">LSB is zero.  Increases from LSB to MSB.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">Bit is not within the range of this sequence</exception>
		public bool GetBool(int bit)
		{
			var value = this.UnpackULong(bit, bit, 1);
			return value == 1;
		}

		/// <summary>
		/// Gets whether the first specified bit is 1 or 0.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		public bool GetBool(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}
			var value = this.UnpackULong(range.StartBit, range.StartBit, 1);
			return value == 1;
		}

		/// <summary>
		/// Gets a Signed Byte (8-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		/// <returns></returns>
		public SByte GetSByte(int startBit)
		{
			var endBit = startBit + 7;

			var value = this.UnpackLong(startBit, endBit, 8);
			return unchecked((SByte)value);
		}

		/// <summary>
		/// Gets a Signed Byte (8-bit) from the specified start and end bits
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public SByte GetSByte(int startBit, int endBit)
		{
			var value = this.UnpackLong(startBit, endBit, 8);
			return unchecked((SByte)value);
		}

		/// <summary>
		/// Gets a Signed Byte (8-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public SByte GetSByte(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			var value = this.UnpackLong(range.StartBit, range.EndBit, 8);
			return unchecked((SByte)value);
		}

		/// <summary>
		/// Gets an unsigned Byte (8-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		public Byte GetByte(int startBit)
		{
			var endBit = startBit + 7;

			var value = this.UnpackULong(startBit, endBit, 8);
			return unchecked((Byte)value);
		}

		/// <summary>
		/// Gets an unsigned Byte (8-bit) from the specified start and end bit 
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public Byte GetByte(int startBit, int endBit)
		{
			var value = this.UnpackULong(startBit, endBit, 8);
			return unchecked((Byte)value);
		}

		/// <summary>
		/// Gets an unsigned Byte (8-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public Byte GetByte(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			var value = this.UnpackULong(range.StartBit, range.EndBit, 8);
			return unchecked((Byte)value);
		}

		/// <summary>
		/// Gets a Signed Short (16-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		public Int16 GetShort(int startBit)
		{
			var endBit = startBit + 15;

			var value = this.UnpackLong(startBit, endBit, 16);
			return unchecked((Int16)value);
		}

		/// <summary>
		/// Gets a Signed Short (16-bit) from the specified start and end bits
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public Int16 GetShort(int startBit, int endBit)
		{
			var value = this.UnpackLong(startBit, endBit, 16);
			return unchecked((Int16)value);
		}

		/// <summary>
		/// Gets a Short (16-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public Int16 GetShort(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			var value = this.UnpackLong(range.StartBit, range.EndBit, 16);
			return unchecked((Int16)value);
		}

		/// <summary>
		/// Gets an unsigned Short (16-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		public UInt16 GetUShort(int startBit)
		{
			var endBit = startBit + 15;

			var value = this.UnpackULong(startBit, endBit, 16);
			return unchecked((UInt16)value);
		}

		/// <summary>
		/// Gets an unsigned Short (16-bit) from the specified start and end bit 
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt16 GetUShort(int startBit, int endBit)
		{
			var value = this.UnpackULong(startBit, endBit, 16);
			return unchecked((UInt16)value);
		}

		/// <summary>
		/// Gets an unsigned Short (16-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt16 GetUShort(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			var value = this.UnpackULong(range.StartBit, range.EndBit, 16);
			return unchecked((UInt16)value);
		}

		/// <summary>
		/// Gets a signed Int (32-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		/// <returns></returns>
		public Int32 GetInt(int startBit)
		{
			var endBit = startBit + 31;

			var value = this.UnpackLong(startBit, endBit, 32);
			return unchecked((Int32)value);
		}

		/// <summary>
		/// Gets a signed Int (32-bit) from the specified start and end bits
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public Int32 GetInt(int startBit, int endBit)
		{
			var value = this.UnpackLong(startBit, endBit, 32);
			return unchecked((Int32)value);
		}

		/// <summary>
		/// Gets a signed Int (32-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public Int32 GetInt(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			var value = this.UnpackLong(range.StartBit, range.EndBit, 32);
			return unchecked((Int32)value);
		}

		/// <summary>
		/// Gets an unsigned Int (32-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt32 GetUInt(int startBit)
		{
			var endBit = startBit + 31;

			var value = this.UnpackULong(startBit, endBit, 32);
			return unchecked((UInt32)value);
		}

		/// <summary>
		/// Gets an unsigned Int (32-bit) from the specified start and end bits
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt32 GetUInt(int startBit, int endBit)
		{
			var value = this.UnpackULong(startBit, endBit, 32);
			return unchecked((UInt32)value);
		}

		/// <summary>
		/// Gets an unsigned Int (32-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt32 GetUInt(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			var value = this.UnpackULong(range.StartBit, range.EndBit, 32);
			return unchecked((UInt32)value);
		}

		/// <summary>
		/// Gets a Long (64-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		/// <returns></returns>
		public Int64 GetLong(int startBit)
		{
			var endBit = startBit + 63;

			return this.UnpackLong(startBit, endBit, 64);
		}

		/// <summary>
		/// Gets a Long (64-bit) from the specified start and end bits
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public Int64 GetLong(int startBit, int endBit)
		{
			return this.UnpackLong(startBit, endBit, 64);
		}

		/// <summary>
		/// Gets a Long (64-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public Int64 GetLong(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			return this.UnpackLong(range.StartBit, range.EndBit, 64);
		}

		/// <summary>
		/// Gets an unsigned Long (64-bit) from the specified start bit
		/// </summary>
		/// <param name="startBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt64 GetULong(int startBit)
		{
			var endBit = startBit + 63;

			return this.UnpackULong(startBit, endBit, 64);
		}

		/// <summary>
		/// Gets an unsigned Long (64-bit) from the specified start and end bits
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt64 GetULong(int startBit, int endBit)
		{
			return this.UnpackULong(startBit, endBit, 64);
		}

		/// <summary>
		/// Gets an unsigned Long (64-bit) from the specified range. 
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public UInt64 GetULong(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			return this.UnpackULong(range.StartBit, range.EndBit, 64);
		}

		/// <summary>
		/// Gets a double (64-bit) value stored in the sequence starting at the specified bit.  
		/// </summary>
		/// <param name="startBit">An 8 byte group of bits are interpreted as a double</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit is not within the range of this sequence</exception>
		public double GetDouble(int startBit)
		{
			var asLong = this.GetLong(startBit);
			return BitConverter.Int64BitsToDouble(asLong);
		}

		/// <summary>
		/// Gets a double (64-bit) value stored in the sequence at the specified bit range.
		/// </summary>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">startBit or endBit are not within the range of this sequence</exception>
		public double GetDouble(int startBit, int endBit)
		{
			var asLong = this.GetLong(startBit, endBit);
			return BitConverter.Int64BitsToDouble(asLong);
		}

		/// <summary>
		/// Gets a double (64-bit) value stored in the sequence at the specified bit range.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Range is not within the range of this sequence</exception>
		/// <returns></returns>
		public double GetDouble(IBitRange range)
		{
			if(range == null)
			{
				throw new ArgumentNullException("range");
			}

			var asLong = this.GetLong(range.StartBit, range.EndBit);
			return BitConverter.Int64BitsToDouble(asLong);
		}

		/// <summary>
		/// Unpacks the UInt64 value from the bits in the specified range.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">The startBit and endBit are not within the array</exception>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <returns></returns>
		private UInt64 UnpackULong(int startBit, int endBit, int maxCount)
		{
			if(startBit < 0)
			{
				throw new ArgumentOutOfRangeException("startBit");
			}

			if((endBit < startBit) || ((endBit - startBit) >= maxCount) || (endBit >= this.mLength))
			{
				throw new ArgumentOutOfRangeException("endBit");
			}

			UInt64 value = 0;
			var valueBit = endBit - startBit;
			for(var bit = startBit; bit <= endBit; bit++)
			{
				var byteIndex = bit / 8;
				// This weird flip makes it go from MSB to LSB
				var subBit = 7 - (bit % 8);
				var byteValue = this.mBytes[byteIndex];

				var bitValue = (byteValue & (1 << subBit));  // Non zero uint is a 1
				if(bitValue != 0)
				{
					value = value | (((UInt64)1) << valueBit);
				}

				valueBit--;
			}

			return value;
		}

		/// <summary>
		/// Unpacks the Int64 value from the bits in the specified range.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">The startBit and endBit are not within the array</exception>
		/// <param name="startBit"></param>
		/// <param name="endBit"></param>
		/// <returns></returns>
		private Int64 UnpackLong(int startBit, int endBit, int maxCount)
		{
			var shiftAmt = 64 - ((endBit - startBit) + 1);
			var uvalue = this.UnpackULong(startBit, endBit, maxCount);

			return ((Int64)(uvalue << shiftAmt)) >> shiftAmt;
		}
		#endregion Get Methods

		#region Conversion Methods
		public override string ToString()
		{
			return string.Format("['{0}', l={1}]", this.ToHexString(), this.mLength);
		}

		/// <summary>
		/// Provides a hex string of the bit sequence. Empty bit positions (that is, lengths that are not multiples of 4) will be zero-filled out to the nearest hex character.
		/// </summary>
		/// <returns></returns>
		public string ToHexString()
		{
			var builder = new StringBuilder();
			var bit = 0;

			for(; bit < (this.mLength - 3); bit += 4)
			{
				builder.Append(sHexChars[(int)this.GetUInt(bit, bit + 3)]);
			}

			if(bit != this.mLength)
			{
				builder.Append(sHexChars[(int)this.GetUInt(bit, this.mLength - 1) << (4 - (this.mLength - bit))]);
			}

			return builder.ToString();
		}

		public string ToBinaryString()
		{
			var builder = new StringBuilder();

			for(int i = 0; i < mLength; i++)
			{
				builder.Append(this.GetUInt(i, i));
			}

			return builder.ToString();
		}
		#endregion Conversion Methods

		private static readonly char[] sHexChars = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
	}
}
