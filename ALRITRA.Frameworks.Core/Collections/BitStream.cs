namespace ALRITRA.Frameworks.Core.Collections
{
	/// <summary>
	/// A type of reader for bit sequences.  Provides methods to "move" through the sequence and
	/// take actions based on their location.
	/// </summary>
	public class BitStream
	{
		private BitSequence bs;
		private int pointer = 0;
		private int taggedPointer = 0;

		/// <summary>
		/// Initializes the stream with the bit sequence
		/// </summary>
		/// <param name="bs"></param>
		public BitStream(BitSequence bs)
		{
			this.bs = bs;
		}

		/// <summary>
		/// Remaining bits to be decoded
		/// </summary>
		/// <returns></returns>
		public bool HasMore()
		{
			return this.pointer < this.bs.Length;
		}

		/// <summary>
		/// Tags the current offset for comparison
		/// </summary>
		public void Tag()
		{
			this.taggedPointer = this.pointer;
		}

		/// <summary>
		/// Returns true if the pointer has moved since the last tagging
		/// </summary>
		/// <returns></returns>
		public bool HasMovedSinceTagged()
		{
			return this.pointer != this.taggedPointer;
		}

		/// <summary>
		/// Moves the specified number of bits forward in the sequence
		/// </summary>
		/// <param name="offset"></param>
		public void Move(uint offset)
		{
			if(offset > int.MaxValue)
			{
				throw new System.ArgumentOutOfRangeException("offset");
			}
			var newPointer = this.pointer + (int)offset;

			if((newPointer < 0) || (newPointer > this.bs.Length))
			{
				throw new System.ArgumentOutOfRangeException("offset");
			}

			this.pointer = newPointer;
		}

		/// <summary>
		/// Moves the next bit to the specified starting bit.  i.e., the start bit is set to position.
		/// Position can be the end of the Bit array.
		/// </summary>
		/// <param name="position"></param>
		public void MoveTo(uint position)
		{
			if((position > this.bs.Length) || (position > int.MaxValue))
			{
				throw new System.ArgumentOutOfRangeException("position");
			}

			this.pointer = (int)position;
		}

		/// <summary>
		/// Returns the current value at the pointer and moves on.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">This stream is at position = Length</exception>
		/// <returns></returns>
		public bool GetBool()
		{
			var value = this.bs.GetBool(this.pointer);
			this.pointer++;

			return value;
		}
		/// <summary>
		/// Returns the current byte at the pointer and moves on.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">This stream is at position = Length</exception>
		/// <returns></returns>
		public byte GetByte()
		{
			var value = this.bs.GetByte(this.pointer);
			this.pointer += 8;

			return value;
		}

		/// <summary>
		/// Returns the specified number of bytes starting at the current pointer and continues on.
		/// </summary>
		/// <param name="numBytes"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">This stream is before/after the byte array.</exception>
		/// <returns></returns>
		public byte[] GetBytes(uint numBytes)
		{
			var bytes = new byte[numBytes];
			for(var index = 0; index < numBytes; index++)
			{
				bytes[index] = this.GetByte();
			}

			return bytes;
		}

		/// <summary>
		/// Returns the bits from the specified length Beginning with the pointer, and then moves onto the next field.
		/// </summary>
		/// <param name="lengthBits"> Max length of 32 bits</param>
		/// <exception cref="System.ArgumentOutOfRangeException">lengthBits is greater than the number bits remaining in the stream</exception>
		/// <returns></returns>
		public uint GetUInt(int lengthBits)
		{
			var endBit = this.pointer + lengthBits - 1;
			if(endBit >= this.bs.Length)
			{
				throw new System.ArgumentOutOfRangeException("lengthBits");
			}

			var value = this.bs.GetUInt(this.pointer, endBit);
			this.pointer = endBit + 1;

			return value;
		}

		/// <summary>
		/// Returns the double value at the pointer location, read from the specified number of bits.
		/// </summary>
		/// <param name="lengthBits"></param>
		/// <exception cref="System.ArgumentOutOfRangeException">lengthBits is greater than the number bits remaining in the stream</exception>
		/// <returns></returns>
		public double GetDouble(int lengthBits)
		{
			var endBit = this.pointer + (lengthBits - 1);
			if(endBit >= this.bs.Length)
			{
				throw new System.ArgumentOutOfRangeException("lengthBits");
			}

			var value = this.bs.GetDouble(this.pointer, endBit);
			this.pointer = endBit + 1;

			return value;
		}

		/// <summary>
		/// Grabs the hex representation of the contained bit sequence based on the length of the specified Byte array, and continues on
		/// </summary>
		/// <param name="lengthBytes"></param>
		/// <returns></returns>
		public string GetHex(int lengthBytes)
		{
			var lengthBits = lengthBytes * 8;
			var binaryString = this.bs.ToBinaryString();
			var hexString = BitSequence.FromBinary(binaryString.Substring(this.pointer, lengthBits)).ToHexString();

			this.pointer += lengthBits;

			return hexString;
		}

		/// <summary>
		/// Takes a count of bits and returns them as a 1s and 0s string
		/// </summary>
		/// <param name="lengthBits">Number of bits to retrieve</param>
		/// <exception cref="System.ArgumentOutOfRangeException">lengthBits is greater than the number bits remaining in the stream</exception>
		/// <returns></returns>
		public string GetBinary(int lengthBits)
		{
			var endBit = this.pointer + lengthBits - 1;
			if(endBit >= this.bs.Length)
			{
				throw new System.ArgumentOutOfRangeException("lengthBits");
			}

			var value = this.bs.ToBinaryString().Substring(this.pointer, lengthBits);
			this.pointer += lengthBits;

			return value;
		}

		/// <summary>
		/// Returns the string representation of the bit sequence as a whole, starting at the StartBit and moving towards
		/// the end of the array.
		/// </summary>
		/// <param name="startBit"></param>
		/// <returns></returns>
		public string ToHexString(int startBit)
		{
			var step = startBit / 4;
			return this.bs.ToHexString().Substring(step);
		}
	}
}
