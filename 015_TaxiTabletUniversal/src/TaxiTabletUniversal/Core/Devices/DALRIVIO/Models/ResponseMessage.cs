namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;

/// <summary>
/// The answer to the request of the same Id; Code is a ResponseResult.
/// </summary>
public class ResponseMessage<T> : BaseMessage where T : class
{
	public int Code { get; set; }
	public T Data { get; set; }
}
