/*
 * Carries message 81: the request holds the encrypted session key, its check value, the MAC and
 * the data it covers, and the response holds one result digit.
 */
namespace Sybeno.RBA.SDK.Message
{
	/// <summary> 
	/// Command = 81: MAC Verification. The terminal checks the host's MAC over the response data
	/// (InteracMACParameters.Encode81xMACData) and, when it holds, takes the new keys it carries.
	/// </summary> 
	public class x81_MACVerification
	{
		[RBAMessage("81.")]
		public class Request : BaseMessage, IRBARequest
		{
			public string EncryptedMACSessionKey { get; set; } = "";

			public string KeyCheckValue { get; set; } = "";

			public string MACValue { get; set; } = "";

			public string MACData { get; set; } = "";

			protected override void WriteTo(RBAByteWriter writer)
			{
				// The first three values go through WriteField and the last through Write, while
				// ReadFrom reads all four as fields in the same order, so that order must match on
				// both sides.
				writer.WriteField(EncryptedMACSessionKey);
				writer.WriteField(KeyCheckValue);
				writer.WriteField(MACValue);
				writer.Write(MACData);
			}

			protected override void ReadFrom(RBAByteReader reader)
			{
				EncryptedMACSessionKey = reader.ReadStringField();
				KeyCheckValue = reader.ReadStringField();
				MACValue = reader.ReadStringField();
				MACData = reader.ReadStringField();
			}
		}

		[RBAMessage("81.")]
		public class Response : BaseMessage, IRBAResponse
		{
			public enum MACVerificationResultEnum
			{
				Verified = 0,
				InvalidKey = 1,
				MACMismatch = 2,
				InvalidData = 3,
				Error = 9
			}

			public MACVerificationResultEnum MACVerificationResult { get; set; }

			protected override void ReadFrom(RBAByteReader reader)
			{
				// One decimal digit cast to the enum; digits other than 0–3 and 9 become unnamed
				// values.
				MACVerificationResult = (MACVerificationResultEnum)reader.ReadDecimalFixed(1);
			}

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write((decimal)(int)MACVerificationResult, 1);
			}
		}
	}
}
