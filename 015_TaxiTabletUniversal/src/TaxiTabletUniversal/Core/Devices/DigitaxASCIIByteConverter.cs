/*
 * Encodes and decodes values as ASCII hexadecimal text, two hex characters per byte, with
 * multi-byte integers least significant byte first. Read methods share an index passed by
 * reference and move it past what they consume, so successive calls walk one buffer in order. When
 * too little data remains, they return zero or an empty string and leave the index unchanged. The
 * short-string pair moves plain ASCII bytes with no hex encoding.
 */
using System;
using System.Text;

namespace TaxiTabletUniversal.Core.Devices
{
	public abstract class DigitaxASCIIByteConverter
	{
		public static byte Read1ByteValue(byte[] data, ref int byteIndex)
		{
			byte retVal = 0;

			// Needs two bytes left; "1F" yields 31, and the index still advances by two when the
			// pair is not valid hex, since the swallowed exception leaves 0.
			if (byteIndex < (data.Length - 1))
			{
				try
				{
					string str = string.Empty + char.ConvertFromUtf32(data[byteIndex++]) + char.ConvertFromUtf32(data[byteIndex++]);
					retVal = Convert.ToByte(str, 16);
				}
				catch
				{
				}
			}

			return retVal;
		}

		public static ushort Read2ByteValue(byte[] data, ref int byteIndex)
		{
			ushort retVal = 0;

			if (byteIndex < (data.Length - 3))
			{
				byte lsb, msb;
				lsb = Read1ByteValue(data, ref byteIndex);
				msb = Read1ByteValue(data, ref byteIndex);
				// Little-endian: the text "3412" gives lsb 0x34 and msb 0x12, so 0x1234.
				retVal = (ushort)(lsb | (msb << 8));
			}

			return retVal;
		}

		public static uint Read3ByteValue(byte[] data, ref int byteIndex)
		{
			uint retVal = 0;

			if (byteIndex < (data.Length - 5))
			{
				byte b1, b2, b3;
				b1 = Read1ByteValue(data, ref byteIndex);
				b2 = Read1ByteValue(data, ref byteIndex);
				b3 = Read1ByteValue(data, ref byteIndex);
				retVal = (uint)(b1 | (b2 << 8) | (b3 << 16));
			}

			return retVal;
		}

		public static uint Read4ByteValue(byte[] data, ref int byteIndex)
		{
			uint retVal = 0;

			if (byteIndex < (data.Length - 7))
			{
				byte b1, b2, b3, b4;
				b1 = Read1ByteValue(data, ref byteIndex);
				b2 = Read1ByteValue(data, ref byteIndex);
				b3 = Read1ByteValue(data, ref byteIndex);
				b4 = Read1ByteValue(data, ref byteIndex);
				retVal = (uint)(b1 | (b2 << 8) | (b3 << 16) | (b4 << 24));
			}

			return retVal;
		}

		public static string ReadString(byte[] data, ref int byteIndex, int length)
		{
			string retVal = string.Empty;

			// Requires 2 * length bytes from byteIndex onward, because each character is two hex
			// digits.
			if (byteIndex < ((data.Length - (2 * length)) + 1))
			{
				for (int i = 0; i < length; ++i)
				{
					retVal += char.ConvertFromUtf32(Read1ByteValue(data, ref byteIndex));
				}
			}

			return retVal;
		}

		public static string ReadShortString(byte[] data, ref int byteIndex, int length)
		{
			string retVal = string.Empty;

			// Raw ASCII takes one byte per character, so only length bytes are needed.
			if ((byteIndex + length) <= data.Length)
			{
				retVal = Encoding.ASCII.GetString(data, byteIndex, length);
				byteIndex += length;
			}

			return retVal;
		}

		public static void Write1ByteValue(System.IO.Stream stream, byte value)
		{
			string str = value.ToString("X2");
			foreach (var c in str)
			{
				stream.WriteByte((byte)c);
			}
		}

		public static void Write2ByteValue(System.IO.Stream stream, ushort value)
		{
			Write1ByteValue(stream, (byte)value);
			// Low byte first, to match the readers: 0x1234 is written as "3412".
			Write1ByteValue(stream, (byte)(value >> 8));
		}

		public static void Write3ByteValue(System.IO.Stream stream, uint value)
		{
			Write1ByteValue(stream, (byte)value);
			Write1ByteValue(stream, (byte)(value >> 8));
			Write1ByteValue(stream, (byte)(value >> 16));
		}

		public static void Write4ByteValue(System.IO.Stream stream, uint value)
		{
			Write1ByteValue(stream, (byte)value);
			Write1ByteValue(stream, (byte)(value >> 8));
			Write1ByteValue(stream, (byte)(value >> 16));
			Write1ByteValue(stream, (byte)(value >> 24));
		}

		public static void WriteBytes(System.IO.Stream stream, byte[] bytes)
		{
			if (bytes == null)
				return;
			for (int i = 0; i < bytes.Length; i++)
				Write1ByteValue(stream, bytes[i]);
		}

		public static void WriteString(System.IO.Stream stream, string str)
		{
			foreach (var b in str)
			{
				// The cast keeps only the low 8 bits of each char, so characters above 0xFF lose
				// their upper bits.
				byte byteVal = (byte)b;
				// Format "X2" pads to two characters, so values below 0x10 also produce two;
				// 'A' (65) gives "41".
				string hexString = byteVal.ToString("X2");
				foreach (var c in hexString)
				{
					stream.WriteByte((byte)c);
				}
			}
		}

		public static void WriteShortString(System.IO.Stream stream, string str)
		{
			// Characters outside ASCII become '?' in the encoded bytes.
			byte[] bytes = Encoding.ASCII.GetBytes(str);
			foreach (byte b in bytes)
			{
				stream.WriteByte(b);
			}
		}
	}
}
