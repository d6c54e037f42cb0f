namespace Sybeno.RBA.SDK.Message
{
	/// <summary> 
	/// Command = 63: Find File. The terminal answers whether it holds the file, its length and
	/// its CRC.
	/// </summary> 
	public class x63_FindFile
	{
		[RBAMessage("63.")]
		public class Request : BaseMessage, IRBARequest
		{
			public string FileName { get; set; } = "";

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write(FileName);
			}

			protected override void ReadFrom(RBAByteReader reader)
			{
				FileName = reader.ReadStringField();
			}
		}

		[RBAMessage("63.")]
		public class Response : BaseMessage, IRBAResponse
		{
			public enum StatusEnum
			{
				Found = 0,
				NotFound = 1,
				Error = 9
			}

			public StatusEnum Status { get; set; }

			public string FileName { get; set; } = "";

			public int FileLength { get; set; }

			/// <summary>
			/// Hex text, compared with the manifest's CRC ignoring case.
			/// </summary>
			public string CRC { get; set; } = "";

			protected override void ReadFrom(RBAByteReader reader)
			{
				Status = (StatusEnum)reader.ReadDecimalFixed(1);
				// Only a found file carries name, length and CRC.
				if (Status == StatusEnum.Found)
				{
					FileName = reader.ReadStringField();
					FileLength = (int)reader.ReadDecimalField();
					CRC = reader.ReadStringField();
				}
			}

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write((decimal)(int)Status, 1);
				if (Status == StatusEnum.Found)
				{
					writer.WriteField(FileName);
					writer.WriteField(FileLength);
					writer.Write(CRC);
				}
			}
		}
	}
}
