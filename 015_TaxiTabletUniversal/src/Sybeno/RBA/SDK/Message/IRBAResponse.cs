namespace Sybeno.RBA.SDK.Message
{
	/// <summary>
	/// Marks a message the terminal sends to the host; Terminal.ResponseRegistry holds these and
	/// AddHandler and RequestAsync wait for them.
	/// </summary>
	public interface IRBAResponse
	{
	}
}
