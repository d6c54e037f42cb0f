/*
 * Checks how the fare messages read back from JSON.
 */
using System.Collections.Immutable;
using Newtonsoft.Json;
using ObdaZo.Messages;
using QuasaTo.Framework.Enums;

namespace TaxiTabletUniversal.Tests.Messages;

public class FareMessageTests
{
    [Fact]
    public void Meter_message_survives_a_json_round_trip_with_its_fare_and_tariff()
    {
        var tariff = new TariffMessage("T2", "2", "Night", ImmutableList<MeterTariffSchedule>.Empty, 450M);
        // The fare of 1500 has one itemised extra of 200 for luggage.
        var fare = new FareMessage(tariff, 1500M, new List<ItemisedMessage> { new("Luggage", 200M, false) });
        var message = new MeterMessage(MeterStatus.MeterOn, fare, new TripMessage { Number = 42 });

        // Serializing and reading back must keep the nested fare, tariff and trip.
        var back = JsonConvert.DeserializeObject<MeterMessage>(JsonConvert.SerializeObject(message))!;

        Assert.Equal(MeterStatus.MeterOn, back.Status);
        Assert.Equal("Night", back.Fare.Tariff.Name);
        Assert.Equal(450M, back.Fare.Tariff.FlagfallAmountCents);
        // The 1500 fare plus the 200 luggage item reads back as a total of 1700.
        Assert.Equal(1700M, back.Fare.TotalAmountCents);
        Assert.Equal(42UL, back.Trip.Number);
    }

    [Fact]
    public void Payment_message_without_a_result_reads_as_undefined_not_success()
    {
        // The JSON has a message but no Result field.
        var back = JsonConvert.DeserializeObject<PaymentMessage>("{\"Message\":\"Card inserted\"}")!;

        Assert.Equal(PaymentResult.Undefined, back.Result);
        // Both a read with no Result and a new message give Undefined, so neither can pass for a
        // successful payment.
        Assert.Equal(PaymentResult.Undefined, new PaymentMessage().Result);
    }
}
