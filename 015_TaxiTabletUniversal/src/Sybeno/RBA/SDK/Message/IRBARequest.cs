namespace Sybeno.RBA.SDK.Message
{
	/// <summary>
	/// Marks a message the host sends to the terminal; Terminal.RequestRegistry holds these.
	/// </summary>
	public interface IRBARequest
	{
	}
}
