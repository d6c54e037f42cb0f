/*
 * Typed request envelope; new() is required, but Data still starts null.
 */
namespace ObdaZo.Messages
{
    public class VendorRequestMessage<T> : VendorBaseMessage where T : new()
    {
        public T? Data { get; set; }
    }
}
