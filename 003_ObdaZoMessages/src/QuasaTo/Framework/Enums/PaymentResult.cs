/*
 * Payment outcome; Failed is 1, and Undefined jumps to 9.
 */
namespace QuasaTo.Framework.Enums
{
    public enum PaymentResult
    {
        Success,
        Failed,
        Undefined = 9,
    }
}
