using System.Collections.Generic;
using System.Text;

namespace Sybeno.RBA.SDK.Message
{
	/// <summary>
	/// Sequential reader over a message body; each read advances a shared cursor.
	/// </summary>
	public class RBAByteReader
	{
		private byte[] _data;
		private int _index;

		public override string ToString()
		{
			return System.Text.Encoding.UTF8.GetString(_data, 0, _data.Length);
		}

		public RBAByteReader(byte[] data)
		{
			_data = data;
			_index = 0;
		}

		/// <summary>
		/// Is there more data to read
		/// </summary>
		public bool More
		{
			get { return _index < _data.Length; }
		}

		public bool IsOnFieldSeperator
		{
			// Throws past the end; check More first.
			get { return _data[_index] == RBAChars.FieldSeperatorByteValue; }
		}

		public byte ReadByte()
		{
			return _data[_index++];
		}

		/// <summary>
		/// Read all bytes up to the field seperator or group seperator
		/// </summary>
		/// <returns></returns>
		public byte[] ReadBytesField()
		{
			List<byte> bytes = new List<byte>();
			while (_index < _data.Length && _data[_index] != RBAChars.FieldSeperatorByteValue && _data[_index] != RBAChars.GroupSeperatorByteValue)
			{
				bytes.Add(_data[_index++]);
			}
			// Consumes exactly one separator; two adjacent separators produce an empty field on
			// the next read.
			if (More)
			{
				_index++; // skip over the seperator for the next read
			}
			return bytes.ToArray();
		}

		/// <summary>
		/// Read all bytes up to the specified seperator
		/// </summary>
		/// <param name="seperator"></param>
		/// <returns></returns>
		public byte[] ReadBytesField(byte seperator)
		{
			List<byte> bytes = new List<byte>();
			while (_index < _data.Length && _data[_index] != seperator)
			{
				bytes.Add(_data[_index++]);
			}
			if (More)
			{
				_index++; // skip over the seperator for the next read
			}
			return bytes.ToArray();
		}

		/// <summary>
		/// Read the fixed number of bytes specified
		/// </summary>
		/// <param name="length"></param>
		/// <returns></returns>
		public byte[] ReadBytesFixed(int length)
		{
			// Throws if fewer than length bytes remain.
			byte[] bytes = new byte[length];
			System.Array.Copy(_data, _index, bytes, 0, length);
			_index += length;
			return bytes;
		}

		/// <summary>
		/// Read the field terminating by either a field or group seperator
		/// </summary>
		/// <returns></returns>
		public string ReadStringField()
		{
			byte[] bytes = ReadBytesField();
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Read the field terminating by the given terminating char
		/// </summary>
		/// <param name="seperator"></param>
		/// <returns></returns>
		public string ReadStringField(char seperator)
		{
			byte[] bytes = ReadBytesField((byte)seperator);
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Read a fixed number of character
		/// </summary>
		/// <param name="fixedLength"></param>
		/// <returns></returns>
		public string ReadStringFixed(int fixedLength)
		{
			byte[] bytes = ReadBytesFixed(fixedLength);
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Convert the given decimal to a decimal with the specified number of decimal places
		/// </summary>
		/// <param name="d"></param>
		/// <param name="decimalPlaces"></param>
		/// <returns></returns>
		private decimal DecimalWithPlaces(decimal d, int decimalPlaces)
		{
			while (decimalPlaces > 0)
			{
				d = d / 10;
				decimalPlaces--;
			}
			return d;
		}

		public decimal ReadDecimalField(int decimalPlaces)
		{
			// decimal.Parse uses the current culture and throws on an empty field.
			return DecimalWithPlaces(decimal.Parse(ReadStringField()), decimalPlaces);
		}

		public decimal ReadDecimalField()
		{
			return ReadDecimalField(0);
		}

		public decimal ReadDecimalField(char seperator)
		{
			return DecimalWithPlaces(decimal.Parse(ReadStringField(seperator)), 0);
		}

		public decimal ReadDecimalFixed(int fixedLength, int decimalPlaces)
		{
			return DecimalWithPlaces(decimal.Parse(ReadStringFixed(fixedLength)), decimalPlaces);
		}

		public decimal ReadDecimalFixed(int fixedLength)
		{
			return ReadDecimalFixed(fixedLength, 0);
		}
	}
}
