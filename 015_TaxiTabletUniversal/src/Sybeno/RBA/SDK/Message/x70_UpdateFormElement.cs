namespace Sybeno.RBA.SDK.Message
{
	/// <summary> 
	/// Command = 70: Update Form Element. Changes one element of the form on show, for example the
	/// text of a label, without sending the form again. No response is sent.
	/// </summary> 
	public class x70_UpdateFormElement
	{
		[RBAMessage("70.")]
		public class Request : BaseMessage, IRBARequest
		{
			/// <summary>
			/// 'T' sets the text, 'V' the visibility ('1' shown, '0' hidden).
			/// </summary>
			public char ElementType { get; set; } = 'T';

			public string ElementId { get; set; } = "";

			public string Value { get; set; } = "";

			protected override void WriteTo(RBAByteWriter writer)
			{
				writer.Write(ElementType.ToString());
				writer.WriteField(ElementId);
				writer.Write(Value);
			}

			protected override void ReadFrom(RBAByteReader reader)
			{
				ElementType = reader.ReadStringFixed(1)[0];
				ElementId = reader.ReadStringField();
				Value = reader.ReadStringField();
			}
		}
	}
}
