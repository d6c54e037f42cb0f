/*
 * Converts a vehicle-initiated message to and from bytes: the message ID as a MoreFlags-encoded
 * value followed by the text as null-terminated text. ToByte wraps ToStream, and the
 * single-argument Parse starts at offset 0.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	public class VehicleInitiatedMessage : BasePacket
	{
		public Int32 MessageID { get; set; }
		public string MessageData { get; set; }

		public byte[] ToByte()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				ToStream(stream);
				return stream.ToArray();
			}
		}

		public void ToStream(Stream stream)
		{
			// The signed ID is cast to uint for encoding, and Parse casts it back, so the value
			// survives the round trip.
			MoreFlags messageId = new MoreFlags((uint)MessageID);
			messageId.ToStream(stream);
			NullTerminatedText text = new NullTerminatedText(MessageData);
			text.ToStream(stream);
		}

		public void Parse(byte[] SourceBytes)
		{
			int byteIndex = 0;
			Parse(SourceBytes, ref byteIndex);
		}

		/// <summary>
		/// Advances byteIndex past both fields, so the caller can continue reading after the
		/// message.
		/// </summary>
		public void Parse(byte[] sourceBytes, ref int byteIndex)
		{
			MoreFlags messageId = new MoreFlags();
			messageId.Parse(sourceBytes, ref byteIndex);
			MessageID = (int)messageId.ToUInt32();
			NullTerminatedText text = new NullTerminatedText();
			text.Parse(sourceBytes, ref byteIndex);
			MessageData = text.Text;
		}
	}
}
