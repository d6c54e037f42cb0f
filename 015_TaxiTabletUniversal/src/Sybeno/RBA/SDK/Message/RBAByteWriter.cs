using System.Collections.Generic;
using System.Text;

namespace Sybeno.RBA.SDK.Message
{
	/// <summary>
	/// Accumulates a message body; separators are written only when asked.
	/// </summary>
	public class RBAByteWriter
	{
		readonly List<byte> _bytes = new List<byte>();

		/// <summary>
		/// Write a string to the data stream
		/// </summary>
		/// <param name="s"></param>
		public void Write(string s)
		{
			// Null and empty strings add nothing, so an empty field is just its separator.
			if (!string.IsNullOrEmpty(s))
			{
				_bytes.AddRange(System.Text.Encoding.UTF8.GetBytes(s));
			}
		}

		/// <summary>
		/// Write a single byte to the data stream
		/// </summary>
		/// <param name="b"></param>
		public void Write(byte b)
		{
			_bytes.Add(b);
		}

		/// <summary>
		/// Write an array of bytes to the output stream.
		/// </summary>
		/// <param name="bytes"></param>
		public void Write(byte[] bytes)
		{
			_bytes.AddRange(bytes);
		}

		/// <summary>
		/// Write a Field Seperator to the stream
		/// </summary>
		public void WriteFieldSeperator()
		{
			_bytes.Add(RBAChars.FieldSeperatorByteValue);
		}

		/// <summary>
		/// Write a Group Seperator to the stream
		/// </summary>
		public void WriteGroupSeperator()
		{
			_bytes.Add(RBAChars.GroupSeperatorByteValue);
		}

		public byte[] Data
		{
			get
			{
				return _bytes.ToArray();
			}
		}

		public void Write(decimal d)
		{
			Write(string.Format("{0}", d));
		}

		public void Write(decimal d, int fixedLength)
		{
			// Zero-padded text is passed as a format string, so braces in it would break
			// string.Format.
			Write(d, d.ToString().PadLeft(fixedLength, '0'));
		}

		public void Write(decimal d, string format)
		{
			Write(string.Format(format, d));
		}

		public void WriteField(string s)
		{
			Write(s);
			WriteFieldSeperator();
		}

		public void WriteField(decimal d)
		{
			Write(d);
			WriteFieldSeperator();
		}
	}
}
