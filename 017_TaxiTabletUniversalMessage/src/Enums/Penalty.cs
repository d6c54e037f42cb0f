/*
 * Lists the message kinds sent under Category.Penalty, which MessageService casts to.
 */
namespace TaxiTabletUniversal.Message.Enums
{
    public enum Penalty
    {
        MaliciousOffline
    }
}
