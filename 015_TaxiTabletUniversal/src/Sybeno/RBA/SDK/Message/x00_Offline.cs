/*
 * Offline message pair, both tagged with identifier "00.". Request and Response each carry only a
 * reason code that defaults to "0000". It is written as raw text with no trailing separator and
 * read back up to the next field or group separator, or to the end of the data.
 */
namespace Sybeno.RBA.SDK.Message
{
	public class x00_Offline
	{
		[RBAMessage("00.")]
		public class Request : BaseMessage, IRBARequest
		{
			public string ReasonCode { get; set; } = "0000";

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write(ReasonCode);
			}

			protected override void ReadFrom(RBAByteReader reader)
			{
				ReasonCode = reader.ReadStringField();
			}
		}

		[RBAMessage("00.")]
		public class Response : BaseMessage, IRBAResponse
		{
			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write(ReasonCode);
			}

			protected override void ReadFrom(RBAByteReader reader)
			{
				ReasonCode = reader.ReadStringField();
			}

			public string ReasonCode { get; set; } = "0000";
		}
	}
}
