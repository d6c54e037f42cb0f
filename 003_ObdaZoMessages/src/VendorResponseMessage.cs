/*
 * Typed response envelope adding an integer Code that defaults to 0.
 */
namespace ObdaZo.Messages
{
    public class VendorResponseMessage<T> : VendorBaseMessage where T : new()
    {
        public int Code { get; set; } = 0;
        public T? Data { get; set; }
    }
}
