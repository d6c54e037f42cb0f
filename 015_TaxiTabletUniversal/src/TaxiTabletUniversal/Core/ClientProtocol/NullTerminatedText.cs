using System;
using System.IO;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	/// <summary>
	/// Wire string: the text as UTF-8 followed by one zero byte, so an empty text is the zero
	/// byte alone. A maximum length, when given, limits the text bytes written (not the
	/// terminator).
	/// </summary>
	public class NullTerminatedText
	{
		private readonly int _maxLength;

		public string Text { get; set; }

		public NullTerminatedText() : this(string.Empty)
		{
		}

		public NullTerminatedText(string text) : this(text, 0)
		{
		}

		public NullTerminatedText(string text, int maxLength)
		{
			Text = text ?? string.Empty;
			_maxLength = maxLength;
		}

		public byte[] ToByte()
		{
			byte[] textBytes = Encoding.UTF8.GetBytes(Text ?? string.Empty);
			int length = textBytes.Length;
			if (_maxLength > 0 && length > _maxLength)
			{
				length = _maxLength;
			}

			byte[] bytes = new byte[length + 1];
			Array.Copy(textBytes, bytes, length);
			return bytes;
		}

		public void ToStream(Stream stream)
		{
			byte[] bytes = ToByte();
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Reads up to the zero byte and moves the index past it. Text that runs to the end of the
		/// data without a terminator is taken whole, and the index stops at the end.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
			if (byteIndex >= bytes.Length)
			{
				Text = string.Empty;
				return;
			}

			int endIndex = Array.IndexOf(bytes, (byte)0, byteIndex);
			if (endIndex < 0)
			{
				Text = Encoding.UTF8.GetString(bytes, byteIndex, bytes.Length - byteIndex);
				byteIndex = bytes.Length;
				return;
			}

			Text = Encoding.UTF8.GetString(bytes, byteIndex, endIndex - byteIndex);
			byteIndex = endIndex + 1;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
