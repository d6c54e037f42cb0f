/*
 * Carries a trip's details for a notification: identifiers, fare and distance totals, start and
 * end locations, route points, meter components, itemised amounts and payments, with amounts held
 * as integer cents.
 */
namespace ObdaZo.Messages;

using Newtonsoft.Json;

using System.Collections.Generic;


public record TripNotification : BaseNotification
{
    public Guid TripId { get; init; }

    public string BookingId { get; init; } = "";

    public string TripNumber { get; init; } = "";

    public string TripType { get; init; } = "";

    public int TotalTripFareCents { get; set; } = 0;

    public decimal TotalTripDistanceMeters { get; set; } = 0;

    public TripLocation TripStartLocation { get; set; } = new TripLocation();

    public TripLocation TripEndLocation { get; set; } = new TripLocation();

    public List<Geolocation> TripRoute { get; set; } = [];

    public List<MeterComponent> MeterComponents { get; set; } = [];

    public List<ItemisedAmount> ItemisedTripAmounts { get; set; } = [];

    public List<PaymentDetails> Payments { get; set; } = [];

	/// <summary>
	/// Newtonsoft.Json skips this property when it is null. Because it starts as an empty list, an
	/// empty array is still written unless a caller sets it to null.
	/// </summary>
	[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	public List<PaymentDetails> UpdatePayments { get; set; } = [];

    
    public int TotalMultiHireAmountCents { get; init; } = 0;

    public int PrepaidAmountCents { get; set; } = 0; 
}
