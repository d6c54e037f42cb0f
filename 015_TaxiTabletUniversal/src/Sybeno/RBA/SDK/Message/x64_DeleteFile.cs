/*
 * Pairs the request and response of message 64, both tagged "64.": the request carries only the
 * file name and the response a single status digit.
 */
namespace Sybeno.RBA.SDK.Message
{
	/// <summary> 
	/// Command = 64: Delete File. 
	/// </summary> 
	public class x64_DeleteFile
	{
		[RBAMessage("64.")]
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

		[RBAMessage("64.")]
		public class Response : BaseMessage, IRBAResponse
		{
			public enum StatusEnum
			{
				Deleted = 0,
				NotFound = 1,
				Error = 9
			}

			public StatusEnum Status { get; set; }

			protected override void ReadFrom(RBAByteReader reader)
			{
				// One decimal digit cast to the enum; a digit with no named member still converts,
				// to an unnamed value.
				Status = (StatusEnum)reader.ReadDecimalFixed(1);
			}

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write((decimal)(int)Status, 1);
			}
		}
	}
}
