namespace Sybeno.RBA.SDK.Message
{
	/// <summary> 
	/// Command = 80: MAC Calculation. The terminal computes the Interac MAC of MACData with the
	/// encrypted session key (TMAC) and its check value.
	/// </summary> 
	public class x80_MACCalculation
	{
		[RBAMessage("80.")]
		public class Request : BaseMessage, IRBARequest
		{
			public string EncryptedMACSessionKey { get; set; } = "";

			public string KeyCheckValue { get; set; } = "";

			/// <summary>
			/// Built by InteracMACParameters.Encode80xMACData.
			/// </summary>
			public string MACData { get; set; } = "";

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.WriteField(EncryptedMACSessionKey);
				writer.WriteField(KeyCheckValue);
				writer.Write(MACData);
			}

			protected override void ReadFrom(RBAByteReader reader)
			{
				EncryptedMACSessionKey = reader.ReadStringField();
				KeyCheckValue = reader.ReadStringField();
				MACData = reader.ReadStringField();
			}
		}

		[RBAMessage("80.")]
		public class Response : BaseMessage, IRBAResponse
		{
			public enum MACCalculationResultEnum
			{
				OK = 0,
				InvalidKey = 1,
				CheckValueMismatch = 2,
				InvalidData = 3,
				Error = 9
			}

			public MACCalculationResultEnum MACCalculationResult { get; set; }

			/// <summary>
			/// Only an OK result carries the MAC.
			/// </summary>
			public string CalculatedMACValue { get; set; } = "";

			protected override void ReadFrom(RBAByteReader reader)
			{
				MACCalculationResult = (MACCalculationResultEnum)reader.ReadDecimalFixed(1);
				if (MACCalculationResult == MACCalculationResultEnum.OK)
					CalculatedMACValue = reader.ReadStringField();
			}

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write((decimal)(int)MACCalculationResult, 1);
				if (MACCalculationResult == MACCalculationResultEnum.OK)
					writer.Write(CalculatedMACValue);
			}
		}
	}
}
