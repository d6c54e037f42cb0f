/*
 * Adds a class-typed Data payload to the BaseMessage fields.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;

public class RequestMessage<T> : BaseMessage where T : class
{
	public T Data { get; set; }
}
