/*
 * Stores an unsigned number as up to 15 bytes of 7-bit groups, lowest group first, with bit 0x80
 * set on every byte that has a follower. An instance is either built from a number and sent with
 * ToStream or ToBytes, or filled by Parse from bytes and read back with ToUInt32 or ToUInt64.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	public class MoreFlags
	{
		private const int  MORE_FLAGS = 0x80;
		private const int  MAX_BYTES  = 0x0F;
		private       byte[] _flags;
		private       int  _length;

		public uint Size
		{
			get
			{
				return (uint)_length;
			}
		}

		public MoreFlags(uint flags) : this((ulong)flags)
		{
		}

		public MoreFlags(ulong flags)
		{
			_flags  = new byte[MAX_BYTES];
			_length = 0;
			// Zero is encoded as a single 0 byte, so this constructor always stores at least one
			// byte. For 300, the loop stores 0xAC (44 with 0x80, since 300 >= 128), then 0x02, and
			// stops because the shifted value is 0.
			if (flags > 0)
			{
				UInt64 pnBits = flags;
				for (int i = 0; i < MAX_BYTES; i++)
				{
					byte b = Convert.ToByte(pnBits & 0x7F);

					if (pnBits >= MORE_FLAGS) //are there going to be more bits
					{
						b |= MORE_FLAGS;
					}

					AddFlagByte(b);

					pnBits >>= 7;
					if (pnBits == 0)
						break;
				}
			}
			else
			{
				AddFlagByte(0);
			}
		}

		public MoreFlags()
		{
			_flags = new byte[MAX_BYTES];
		}

		public void Clear()
		{
			_flags  = new byte[MAX_BYTES];
			_length = 0;
		}

		private void AddFlagByte(byte flagByte)
		{
			_flags[_length++] = flagByte;
		}

		private void ClearFlagByte()
		{
			for (int i = 0; i < _length; i++)
			{
				_flags[i] = 0;
			}

			_length = 0;
		}

		public void ToStream(Stream stream)
		{
			for (int i = 0; i < _length; i++)
			{
				stream.WriteByte(_flags[i]);
			}
		}

		public byte[] ToBytes()
		{
			byte[] bytes = new byte[_length];
			Array.Copy(_flags, 0, bytes, 0, _length);
			return bytes;
		}

		/// <summary>
		/// Appends bytes until a byte below 0x80 ends the value, the data runs out, or 15 bytes are
		/// held. It adds to whatever is already stored, so Clear must be called before an instance
		/// is reused.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
			while (byteIndex < bytes.Length && _length < MAX_BYTES)
			{
				byte flagByte = bytes[byteIndex++];
				AddFlagByte(flagByte);
				if (flagByte < MORE_FLAGS)
					break;
			}
		}

		public void Parse(byte[] bytes)
		{
			int i = 0;
			Parse(bytes, ref i);
		}

		public uint ToUInt32()
		{
			ulong flag = 0;
			for (int i = 0; i < _length; i++)
			{
				byte b = _flags[i];
				flag |= Convert.ToUInt64(b & ~MORE_FLAGS) << (i * 7);
			}

			// Convert.ToUInt32 throws OverflowException when the decoded value exceeds
			// uint.MaxValue.
			return Convert.ToUInt32(flag);
		}

		public ulong ToUInt64()
		{
			ulong flag = 0;
			for (int i = 0; i < _length; i++)
			{
				byte b = _flags[i];
				flag |= (Convert.ToUInt64(b & ~MORE_FLAGS) << (i * 7));
			}

			return flag;
		}
	}
}
