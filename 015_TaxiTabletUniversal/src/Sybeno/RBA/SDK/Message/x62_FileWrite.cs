using System;

namespace Sybeno.RBA.SDK.Message
{
	/// <summary> 
	/// Command = 62: File Write. A file goes to the terminal in blocks; every block carries the
	/// file name, the total length and its own offset.
	/// </summary> 
	public class x62_FileWrite
	{
		[RBAMessage("62.")]
		public class Request : BaseMessage, IRBARequest
		{
			/// <summary>
			/// Values are the character codes sent, for example 56 is '8'.
			/// </summary>
			public enum EncodingFormatEnum
			{
				Encoding8Bit = 56,
				EncodingBase64 = 66,
				EncodingHex = 72
			}

			public EncodingFormatEnum EncodingFormat { get; set; } = EncodingFormatEnum.Encoding8Bit;

			/// <summary> 
			/// '1' asks the terminal to unpack a .TGZ package once its last block arrives. 
			/// </summary> 
			public bool Unpack { get; set; }

			public bool FastDownload { get; set; }

			public string FileName { get; set; } = "";

			public int FileLength { get; set; }

			public int Offset { get; set; }

			/// <summary>
			/// The raw bytes of this block; WriteTo encodes them in EncodingFormat.
			/// </summary>
			public byte[] Block { get; set; } = Array.Empty<byte>();

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write(((char)EncodingFormat).ToString());
				writer.Write(Unpack ? "1" : "0");
				writer.Write(FastDownload ? "1" : "0");
				writer.WriteField(FileName);
				writer.WriteField(FileLength);
				writer.WriteField(Offset);
				switch (EncodingFormat)
				{
					case EncodingFormatEnum.EncodingBase64:
						writer.Write(Convert.ToBase64String(Block));
						break;
					case EncodingFormatEnum.EncodingHex:
						writer.Write(Convert.ToHexString(Block));
						break;
					default:
						writer.Write(Block);
						break;
				}
			}

			protected override void ReadFrom(RBAByteReader reader)
			{
				EncodingFormat = (EncodingFormatEnum)reader.ReadStringFixed(1)[0];
				Unpack = reader.ReadStringFixed(1) == "1";
				FastDownload = reader.ReadStringFixed(1) == "1";
				FileName = reader.ReadStringField();
				FileLength = (int)reader.ReadDecimalField();
				Offset = (int)reader.ReadDecimalField();
				var rest = new System.Collections.Generic.List<byte>();
				while (reader.More)
					rest.Add(reader.ReadByte());
				var text = System.Text.Encoding.ASCII.GetString(rest.ToArray());
				Block = EncodingFormat switch
				{
					EncodingFormatEnum.EncodingBase64 => Convert.FromBase64String(text),
					EncodingFormatEnum.EncodingHex => Convert.FromHexString(text),
					_ => rest.ToArray()
				};
			}
		}

		[RBAMessage("62.")]
		public class Response : BaseMessage, IRBAResponse
		{
			public enum StatusEnum
			{
				Successful = 0,
				Error = 1,
				OutOfSequence = 2,
				InvalidFileName = 3,
				InsufficientMemory = 4,
				UnpackFailed = 9
			}

			public StatusEnum Status { get; set; }

			/// <summary>
			/// Bytes of the file the terminal holds so far, so the next block starts here.
			/// </summary>
			public int ReceivedLength { get; set; }

			protected override void ReadFrom(RBAByteReader reader)
			{
				Status = (StatusEnum)reader.ReadDecimalFixed(1);
				if (reader.More)
					ReceivedLength = (int)reader.ReadDecimalField();
			}

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write((decimal)(int)Status, 1);
				writer.Write((decimal)ReceivedLength);
			}
		}
	}
}
