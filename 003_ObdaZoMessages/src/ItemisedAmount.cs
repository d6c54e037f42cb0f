/*
 * Itemised charges: coded amounts in whole cents, and named decimal amounts.
 */
using Newtonsoft.Json;

namespace ObdaZo.Messages;

public record ItemisedAmount
{
    public string Code { get; init; } = "";
    /// <summary>
    /// When Subcode is null it is left out of the JSON.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string? Subcode { get; init; }
    public int AmountCents { get; init; }
}


public record ItemisedMessage(string Name, decimal AmountCents, bool AutomaticallyApplied);
