/*
 * Decodes and encodes the fixed-width integers, variable-length integers, packed timestamps and
 * zero-terminated UTF-8 text of the client protocol, as protected helpers for derived packet
 * classes. Every reader takes a byte array and a ref index, and advances the index past what it
 * consumed, so a caller parses a record by chaining calls on one index. When too few bytes remain,
 * the big-endian scalar readers return zero (or DateTime.MinValue) without advancing. The
 * little-endian readers index directly and throw on a short buffer. Every writer returns the
 * number of bytes it put on the stream, so callers can total a record's length.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	/// <summary>
	/// Abstract base with no state; every member is virtual, so a subclass can replace a single
	/// encoding.
	/// </summary>
	[DataContract]
	public abstract class ByteConverterUtil
	{
		/// <summary>
		/// The bound check is made on each call: at the end of data the value is 0 and byteIndex
		/// stays put, so a short buffer reads as trailing zeros instead of throwing.
		/// </summary>
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out byte value)
		{
			if (byteIndex < data.Length)
			{
				value = data[byteIndex++];
			}
			else
			{
				value = 0;
			}
		}
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out short value)
		{
			// Needs two bytes left, i.e. byteIndex at most Length - 2. The int result is cast to
			// short, so bytes 0xFF 0xFE give 0xFFFE, which reads as -2.
			if (byteIndex < data.Length - 1)
			{
				value = (short)((data[byteIndex++] << 8) | data[byteIndex++]);
			}
			else
			{
				value = 0;
			}
		}
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out ushort value)
		{
			if (byteIndex < data.Length - 1)
			{
				value = (ushort)((data[byteIndex++] << 8) | data[byteIndex++]);
			}
			else
			{
				value = 0;
			}
		}
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out int value)
		{
			// Needs four bytes left; a first byte of 0x80 or more, shifted by 24, makes the int
			// negative as two's complement requires.
			if (byteIndex < data.Length - 3)
			{
				value = (data[byteIndex++] << 24)
					| (data[byteIndex++] << 16)
					| (data[byteIndex++] << 8)
					| data[byteIndex++];
			}
			else
			{
				value = 0;
			}
		}
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out uint value)
		{
			if (byteIndex < data.Length - 3)
			{
				// Each byte is widened to uint before the 24-bit shift, so a high first byte does
				// not produce a negative int along the way.
				value = (uint)(data[byteIndex++]) << 24;
				value |= (uint)((data[byteIndex++]) << 16);
				value |= (uint)((data[byteIndex++]) << 8);
				value |= data[byteIndex++];
			}
			else
			{
				value = 0;
			}
		}
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out long value)
		{
			if (byteIndex < data.Length - 7)
			{
				// Each byte is cast to long before shifting, because shifting a plain int by 32 or
				// more would use only the low five bits of the count and put the bytes in the
				// wrong places.
				value = (long)(data[byteIndex++]) << 56
					| (long)(data[byteIndex++]) << 48
					| (long)(data[byteIndex++]) << 40
					| (long)(data[byteIndex++]) << 32
					| (long)(data[byteIndex++]) << 24
					| (long)(data[byteIndex++]) << 16
					| (long)(data[byteIndex++]) << 8
					| data[byteIndex++];
			}
			else
			{
				value = 0;
			}
		}
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out ulong value)
		{
			if (byteIndex < data.Length - 7)
			{
				value = (ulong)(data[byteIndex++]) << 56;
				value |= (ulong)(data[byteIndex++]) << 48;
				value |= (ulong)(data[byteIndex++]) << 40;
				value |= (ulong)(data[byteIndex++]) << 32;
				value |= (ulong)(data[byteIndex++]) << 24;
				value |= (ulong)(data[byteIndex++]) << 16;
				value |= (ulong)(data[byteIndex++]) << 8;
				value |= data[byteIndex++];
			}
			else
			{
				value = 0;
			}
		}
		/// <summary>
		/// Copies exactly target.Length bytes, so the caller must size the array to the field's
		/// length beforehand; there is no zero fallback, and Buffer.BlockCopy throws if fewer bytes
		/// remain.
		/// </summary>
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, ref byte[] target)
		{
			Buffer.BlockCopy(data, byteIndex, target, 0, target.Length);
			byteIndex += target.Length;
		}
		/// <summary>
		/// Reads a variable-length integer in 7-bit groups, lowest group first, where bit 0x80 of
		/// each byte means another byte follows. For example, 0xAC 0x02 gives 0x2C + (0x02 &lt;&lt;
		/// 7) = 44 + 256 = 300. Running off the end yields a 0 byte, which has no continuation bit
		/// and so ends the loop.
		/// </summary>
		protected internal virtual void ReadBigEndianMoreFlag(byte[] data, ref int byteIndex, out int value)
		{
			byte currentByte;
			int currentByteIndex = 0;
			value = 0;
			do
			{
				if (byteIndex < data.Length)
				{
					currentByte = data[byteIndex++];
				}
				else
				{
					currentByte = 0;
				}

				value |= (currentByte & 0x7f) << currentByteIndex;
				currentByteIndex += 7;
			}
			while ((currentByte & 0x80) != 0);
		}
		/// <summary>
		/// Same scheme with 16-bit units: each big-endian byte pair holds 15 value bits, lowest
		/// group first, and bit 0x8000 marks that another pair follows. For example, 0x9C 0x40 0x00
		/// 0x01 gives 0x1C40 + (1 &lt;&lt; 15) = 7232 + 32768 = 40000. With fewer than two bytes
		/// left, the pair reads as zero and the loop stops.
		/// </summary>
		protected internal virtual void Read16BitBigEndianMoreFlag(byte[] data, ref int byteIndex, out int value)
		{
			ushort currentDoubleByte;
			int currentByteIndex = 0;
			value = 0;
			do
			{
				byte upper;
				byte lower;
				if (byteIndex < data.Length - 1)
				{
					upper = data[byteIndex++];
					lower = data[byteIndex++];
				}
				else
				{
					lower = upper = 0;
				}

				currentDoubleByte = (ushort)((upper << 8) | lower);

				value |= (currentDoubleByte & 0x7fff) << currentByteIndex;
				currentByteIndex += 15;
			}
			while ((currentDoubleByte & 0x8000) != 0);
		}
		/// <summary>
		/// Identical to the int overload, except that each group is widened to long before
		/// shifting, so groups above bit 31 keep their place.
		/// </summary>
		protected internal virtual void Read16BitBigEndianMoreFlag(byte[] data, ref int byteIndex, out long value)
		{
			ushort currentDoubleByte;
			int currentByteIndex = 0;
			value = 0;
			do
			{
				byte upper;
				byte lower;
				if (byteIndex < data.Length - 1)
				{
					upper = data[byteIndex++];
					lower = data[byteIndex++];
				}
				else
				{
					lower = upper = 0;
				}

				currentDoubleByte = (ushort)((upper << 8) | lower);

				value |= (long)(currentDoubleByte & 0x7fff) << currentByteIndex;
				currentByteIndex += 15;
			}
			while ((currentDoubleByte & 0x8000) != 0);
		}
		/// <summary>
		/// Unpacks a timestamp from four big-endian bytes, low bits first: 6 bits of years past
		/// 2000, 4 of month, 5 of day, 5 of hour, 6 of minutes and 6 of seconds, 32 bits in all.
		/// </summary>
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out DateTime dateTime)
		{
			int year, month, day, hour, minutes, seconds;
			int value = 0;
			if (byteIndex < data.Length - 3)
			{
				value = (data[byteIndex++] << 24)
					| (data[byteIndex++] << 16)
					| (data[byteIndex++] << 8)
					| data[byteIndex++];
			}
			// A zero word is treated as no date, and so is a buffer with fewer than four bytes
			// left, in which case byteIndex is not advanced.
			if (value == 0)
			{
				dateTime = DateTime.MinValue;
				return;
			}

			// Year offsets 0 to 63 cover 2000 to 2063; for example, low bits of 24 give 2024.
			year = 2000 + (value & 0x3F);
			value >>= 6;

			month = value & 0x0F;
			value >>= 4;

			day = value & 0x1F;
			value >>= 5;

			hour = value & 0x1F;
			value >>= 5;

			minutes = value & 0x3F;
			value >>= 6;

			seconds = value & 0x3F;
			value >>= 6;

			// Fields that make no valid date, such as month 0 or day 31 in a 30-day month, make
			// the DateTime constructor throw; the current local time is returned instead.
			try
			{
				dateTime = new DateTime(year, month, day, hour, minutes, seconds);
			}
			catch (Exception)
			{
				dateTime = DateTime.Now;
			}
		}
		/// <summary>
		/// NullTerminatedText.Parse does the parsing and advances byteIndex; the string comes from
		/// its ToString.
		/// </summary>
		protected internal virtual void ReadBigEndian(byte[] data, ref int byteIndex, out string value)
		{
			NullTerminatedText text = new NullTerminatedText();
			text.Parse(data, ref byteIndex);
			value = text.ToString();
		}
		/// <summary>
		/// The little-endian readers have no range check, so the caller must ensure enough bytes
		/// remain, or an IndexOutOfRangeException is thrown.
		/// </summary>
		protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out byte value)
		{
			value = data[byteIndex++];
		}
		protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out short value)
		{
			// The first byte is the low byte, so 0x34 0x12 reads as 0x1234.
			value = (short)(data[byteIndex++] | (data[byteIndex++] << 8));
		}
		protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out ushort value)
		{
			value = (ushort)(data[byteIndex++] | (data[byteIndex++] << 8));
		}
		protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out int value)
		{
			value = data[byteIndex++]
				| (data[byteIndex++] << 8)
				| (data[byteIndex++] << 16)
				| (data[byteIndex++] << 24);
		}
		protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, out uint value)
		{
			value = (uint)(data[byteIndex++]
				| (data[byteIndex++] << 8)
				| (data[byteIndex++] << 16));
			value |= (uint)(data[byteIndex++] << 24);
		}
		/// <summary>
		/// Same contract as the big-endian array reader: target.Length bytes are copied, and
		/// Array.Copy throws if fewer remain.
		/// </summary>
		protected internal virtual void ReadLittleEndian(byte[] data, ref int byteIndex, ref byte[] target)
		{
			Array.Copy(data, byteIndex, target, 0, target.Length);
			byteIndex += target.Length;
		}
		/// <summary>
		/// Writes the most significant byte first; the returned 8 lets callers add up record
		/// lengths.
		/// </summary>
		protected internal virtual int WriteBigEndian(Stream stream, long value)
		{
			stream.WriteByte((byte)(value >> 56));
			stream.WriteByte((byte)(value >> 48));
			stream.WriteByte((byte)(value >> 40));
			stream.WriteByte((byte)(value >> 32));
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
			return 8;
		}
		protected internal virtual int WriteBigEndian(Stream stream, ulong value)
		{
			stream.WriteByte((byte)(value >> 56));
			stream.WriteByte((byte)(value >> 48));
			stream.WriteByte((byte)(value >> 40));
			stream.WriteByte((byte)(value >> 32));
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
			return 8;
		}
		protected internal virtual int WriteBigEndian(Stream stream, int value)
		{
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
			return 4;
		}
		protected internal virtual int WriteBigEndian(Stream stream, uint value)
		{
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
			return 4;
		}
		protected internal virtual int WriteBigEndian(Stream stream, short value)
		{
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
			return 2;
		}
		protected internal virtual int WriteBigEndian(Stream stream, ushort value)
		{
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
			return 2;
		}
		protected internal virtual int WriteBigEndian(Stream stream, byte value)
		{
			stream.WriteByte(value);
			return 1;
		}
		protected internal virtual int WriteBigEndian(Stream stream, byte[] bytes)
		{
			stream.Write(bytes, 0, bytes.Length);
			return bytes.Length;
		}
		protected internal virtual int WriteBigEndian(Stream stream, byte[] bytes, int offset, int length)
		{
			stream.Write(bytes, offset, length);
			return length;
		}
		/// <summary>
		/// Writes the encoding that ReadBigEndianMoreFlag reads: while the value exceeds 127, its
		/// low 7 bits go out with 0x80 set and the value shifts right by 7. For 300 this writes
		/// 0xAC (44 | 0x80), then 0x02.
		/// </summary>
		protected internal virtual int WriteBigEndianMoreFlag(Stream stream, int value)
		{
			int byteCount = 0;
			while (value > 127)
			{
				byteCount += WriteBigEndian(stream, (byte)((value & 0x7f) | 0x80));
				value = value >> 7;
			}
			byteCount += WriteBigEndian(stream, (byte)(value & 0x7f));
			return byteCount;
		}
		/// <summary>
		/// Writes 15-bit groups as big-endian pairs: the high byte carries bits 8 to 14 plus the
		/// continuation bit, and the low byte carries bits 0 to 7. For 40000 (0x9C40) the first
		/// pair is 0x9C 0x40 with the flag set, and the remainder 40000 &gt;&gt; 15 = 1 goes out as
		/// 0x00 0x01.
		/// </summary>
		protected internal virtual int Write16BitBigEndianMoreFlag(Stream stream, int value)
		{
			int byteCount = 0;
			while (value > 32767)
			{
				byteCount += WriteBigEndian(stream, (byte)(((value >> 8) & 0x7f) | 0x80));
				byteCount += WriteBigEndian(stream, (byte)(value & 0xff));
				value = value >> 15;
			}
			byteCount += WriteBigEndian(stream, (byte)((value >> 8) & 0x7f));
			byteCount += WriteBigEndian(stream, (byte)(value & 0xff));
			return byteCount;
		}
		/// <summary>
		/// Same as the int overload, for values wider than 32 bits.
		/// </summary>
		protected internal virtual int Write16BitBigEndianMoreFlag(Stream stream, long value)
		{
			int byteCount = 0;
			while (value > 32767)
			{
				byteCount += WriteBigEndian(stream, (byte)(((value >> 8) & 0x7f) | 0x80));
				byteCount += WriteBigEndian(stream, (byte)(value & 0xff));
				value = value >> 15;
			}
			byteCount += WriteBigEndian(stream, (byte)((value >> 8) & 0x7f));
			byteCount += WriteBigEndian(stream, (byte)(value & 0xff));
			return byteCount;
		}
		protected internal virtual int WriteLittleEndian(Stream stream, int value)
		{
			stream.WriteByte((byte)(value));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 24));
			return 4;
		}
		protected internal virtual int WriteLittleEndian(Stream stream, uint value)
		{
			stream.WriteByte((byte)(value));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 24));
			return 4;
		}
		protected internal virtual int WriteLittleEndian(Stream stream, short value)
		{
			stream.WriteByte((byte)(value));
			stream.WriteByte((byte)(value >> 8));
			return 2;
		}
		protected internal virtual int WriteLittleEndian(Stream stream, ushort value)
		{
			stream.WriteByte((byte)(value));
			stream.WriteByte((byte)(value >> 8));
			return 2;
		}
		protected internal virtual int WriteLittleEndian(Stream stream, byte value)
		{
			stream.WriteByte(value);
			return 1;
		}
		protected internal virtual int WriteLittleEndian(Stream stream, byte[] bytes)
		{
			stream.Write(bytes, 0, bytes.Length);
			return bytes.Length;
		}
		protected internal virtual int WriteLittleEndian(Stream stream, byte[] bytes, int offset, int length)
		{
			stream.Write(bytes, offset, length);
			return length;
		}
		/// <summary>
		/// Reads UTF-8 text that ends at the first zero byte, at the end of data, or after
		/// maxLength bytes, whichever comes first. The scan starts at byteIndex, so a zero at
		/// byteIndex gives an empty string.
		/// </summary>
		protected internal virtual void ReadUTF8NullMaxLengthString(byte[] data, ref int byteIndex, out string text, int maxLength)
		{
			int textEndByteIndex = -1;
			int textLength;
			for (int i = byteIndex; i < byteIndex + maxLength; i++)
			{
				if (i >= data.Length)
				{
					textEndByteIndex = i;
					break;
				}

				if (data[i] == 0)
				{
					textEndByteIndex = i;
					break;
				}
			}

			// No terminator was found within maxLength bytes, so exactly maxLength bytes become
			// the text.
			if (textEndByteIndex == -1)
			{
				textEndByteIndex = byteIndex + maxLength;
			}

			textLength = textEndByteIndex - byteIndex;
			text = Encoding.UTF8.GetString(data, byteIndex, textLength);
			// Always moves one byte past the text, which consumes the terminator when there is
			// one. For "AB" followed by 0 at index 0 with maxLength 10, the text length is 2 and
			// byteIndex becomes 3. When the limit is reached, the byte after the maxLength bytes
			// is skipped as well.
			byteIndex += textLength + 1;
		}
		/// <summary>
		/// Writes the UTF-8 bytes of text, cut to the first maxLength bytes when maxLength is above
		/// zero, and always a closing zero byte. The returned count includes that zero, so null
		/// text writes one byte and returns 1, and "AB" returns 3.
		/// </summary>
		protected internal virtual int WriteUTF8NullTerminatedString(Stream stream, string text, ushort maxLength = 0)
		{
			int bytesWritten;
			if (text != null)
			{
				int count = 0;
				byte[] writeValue = Encoding.UTF8.GetBytes(text);
				foreach (byte ch in writeValue)
				{
					stream.WriteByte(ch);
					count++;
					if (maxLength > 0 && count == maxLength)
					{
						break;
					}
				}
				bytesWritten = count + 1;
			}
			else
			{
				bytesWritten = 1;
			}

			stream.WriteByte((byte)0);
			return bytesWritten;
		}
	}
}
