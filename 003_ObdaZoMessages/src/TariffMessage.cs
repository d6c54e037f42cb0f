/*
 * Tariff data: an identifier, number and name, a list of meter schedules and a flagfall amount in
 * cents.
 */
using System.Collections.Immutable;

namespace ObdaZo.Messages;

public record TariffMessage(
    string Id,
    string Number,
    string Name,
    ImmutableList<MeterTariffSchedule> Schedules,
    decimal FlagfallAmountCents)
{
    /// <summary>
    /// One shared instance with no schedules and a zero flagfall, used wherever a tariff value is
    /// needed but none is set.
    /// </summary>
    public static TariffMessage Empty = new("00", "00", "",
        ImmutableList<MeterTariffSchedule>.Empty, 0M);

}
