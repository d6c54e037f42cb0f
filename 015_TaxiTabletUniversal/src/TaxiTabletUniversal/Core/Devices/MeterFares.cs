/*
 * Holds a trip's metered distance and times together with its fare amounts for data-contract
 * serialization. Every amount is stored as a decimal count of cents. Each unsuffixed property
 * converts its cents value through Money.DecimalFromCents, using AppState.CurrentCulture at the
 * moment it is read. Those converted properties and the null-fare checks are computed on each
 * read, are not data members, and are never stored. CreateZeroFareInstance keeps the trip
 * measurements of an existing fare but drops every amount.
 */
using System.Runtime.Serialization;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.Devices;

[DataContract]
public class MeterFares
{
	/// <summary>
	/// The constructor that takes three values sets these three. CreateZeroFareInstance carries
	/// them over.
	/// </summary>
	[DataMember] public decimal TotalDistanceMeters { get; set; } = decimal.Zero;
	[DataMember] public decimal WaitingTimeSeconds { get; set; } = decimal.Zero;
	[DataMember] public decimal PickupTimeSeconds { get; set; } = decimal.Zero;

	/// <summary>
	/// This flag is stored, not derived. IsNullFare ORs it with the price-based check.
	/// </summary>
	[DataMember] public bool IsNullFareByDistance { get; set; }

	/// <summary>
	/// Amounts are in cents, held as decimal. The matching unsuffixed properties below convert them
	/// for display.
	/// </summary>
	[DataMember] public decimal FlagFallCents { get; set; }
	[DataMember] public decimal FareCents { get; set; }
	[DataMember] public decimal ChargesCents { get; set; }
	[DataMember] public decimal FareDistanceContributionCents { get; set; }
	[DataMember] public decimal FareTimeContributionCents { get; set; }
	[DataMember] public decimal WaitingTimeContributionCents { get; set; }
	[DataMember] public decimal FareDistanceMeters { get; set; }
	[DataMember] public decimal FareTimeSeconds { get; set; }
	[DataMember] public decimal ExtrasCents { get; set; }
	[DataMember] public decimal TaxCents { get; set; }
	[DataMember] public decimal TollCents { get; set; }
	[DataMember] public decimal LeviesCents { get; set; }
	[DataMember] public decimal ReturnToBoundaryFeeCents { get; set; }
	[DataMember] public decimal BookingFeeCents { get; set; }

	/// <summary>
	/// The conversion runs on every read with the current culture, so the result follows
	/// AppState.CurrentCulture at that time.
	/// </summary>
	public decimal FlagFall => Money.DecimalFromCents(FlagFallCents, AppState.CurrentCulture);

	public decimal Fare => Money.DecimalFromCents(FareCents, AppState.CurrentCulture);
    public decimal Charges => Money.DecimalFromCents(ChargesCents, AppState.CurrentCulture);
    public decimal Extras => Money.DecimalFromCents(ExtrasCents, AppState.CurrentCulture);
	public decimal Tolls => Money.DecimalFromCents(TollCents, AppState.CurrentCulture);
	public decimal Levies => Money.DecimalFromCents(LeviesCents, AppState.CurrentCulture);
	public decimal Tax => Money.DecimalFromCents(TaxCents, AppState.CurrentCulture);

    public decimal ReturnToBoundaryFee => Money.DecimalFromCents(ReturnToBoundaryFeeCents, AppState.CurrentCulture);

    public decimal BookingFee => Money.DecimalFromCents(BookingFeeCents, AppState.CurrentCulture);

    public decimal FareDistanceContribution => Money.DecimalFromCents(FareDistanceContributionCents, AppState.CurrentCulture);
	public decimal FareTimeContribution => Money.DecimalFromCents(FareTimeContributionCents, AppState.CurrentCulture);
	public decimal WaitingTimeContribution => Money.DecimalFromCents(WaitingTimeContributionCents, AppState.CurrentCulture);

    /// <summary>
    /// Sums only flag fall, fare, extras, tax, tolls and levies. Charges, return-to-boundary fee
    /// and booking fee are left out. Example: 350 + 1200 + 0 + 155 + 0 + 100 gives 1805, even if
    /// ChargesCents is 500.
    /// </summary>
    public decimal TotalCents => FlagFallCents + FareCents + ExtrasCents + TaxCents + TollCents + LeviesCents;
	public decimal Total => Money.DecimalFromCents(TotalCents, AppState.CurrentCulture);

    /// <summary>
    /// True only when flag fall, fare, extras and tax are all zero and the itemised extras, tolls
    /// and levies lists are empty. TollCents, LeviesCents and ItemisedCharges are not checked.
    /// </summary>
    public bool IsNullFareByPrice => FlagFallCents == decimal.Zero && FareCents == decimal.Zero && ExtrasCents == decimal.Zero && TaxCents == decimal.Zero 
        && ItemisedExtras.Count == 0 && ItemisedTolls.Count == 0 && ItemisedLevies.Count == 0;

    /// <summary>
    /// A fare is null when either the price check or the stored distance flag says so.
    /// </summary>
    public bool IsNullFare => IsNullFareByPrice || IsNullFareByDistance;

	/// <summary>
	/// The lists start empty when either constructor runs.
	/// </summary>
	[DataMember] public List<ExtraInfo> ItemisedCharges { get; set; } = [];
	[DataMember] public List<ExtraInfo> ItemisedExtras { get; set; } = [];
	[DataMember] public List<TollInfo> ItemisedTolls { get; set; } = [];
	[DataMember] public List<LevyInfo> ItemisedLevies { get; set; } = [];

    public MeterFares() { }

    public MeterFares(decimal totalDistanceMeters, decimal waitingTimeSeconds, decimal pickupTimeSeconds)
	{
		TotalDistanceMeters = totalDistanceMeters;
		WaitingTimeSeconds = waitingTimeSeconds;
		PickupTimeSeconds = pickupTimeSeconds;
	}

	/// <summary>
	/// Copies only distance, waiting time, pickup time and the distance null flag from origin.
	/// Every cent amount stays zero and every itemised list is new and empty, so IsNullFareByPrice
	/// is true for the result.
	/// </summary>
	public static MeterFares CreateZeroFareInstance(MeterFares origin)
	{
		return new MeterFares() 
        { 
            TotalDistanceMeters = origin.TotalDistanceMeters, 
            WaitingTimeSeconds = origin.WaitingTimeSeconds, 
            PickupTimeSeconds = origin.PickupTimeSeconds,
            IsNullFareByDistance = origin.IsNullFareByDistance,
        };
    }

	/// <summary>
	/// FareCents is always written. Every other field is written only when it is greater than zero,
	/// so zero and negative values are left out. The itemised lists are not printed.
	/// </summary>
	public override string ToString()
	{
		var sb = new StringBuilder("Meter fares: ");

		if (FlagFallCents > decimal.Zero)
			sb.Append(" FlagFallCents: ").Append(FlagFallCents);
		sb.Append(" FareCents: ").Append(FareCents);
		if (FareDistanceContributionCents > decimal.Zero)
			sb.Append(" FareDistanceContributionCents: ").Append(FareDistanceContributionCents);
		if (FareTimeContributionCents > decimal.Zero)
			sb.Append(" FareTimeContributionCents: ").Append(FareTimeContributionCents);
		if (WaitingTimeContributionCents > decimal.Zero)
			sb.Append(" WaitingTimeContributionCents: ").Append(WaitingTimeContributionCents);
		if (FareDistanceMeters > decimal.Zero)
			sb.Append(" FareDistanceMeters: ").Append(FareDistanceMeters);
		if (TotalDistanceMeters > decimal.Zero)
			sb.Append(" TotalDistanceMeters: ").Append(TotalDistanceMeters);
		if (FareTimeSeconds > decimal.Zero)
			sb.Append(" FareTimeSeconds: ").Append(FareTimeSeconds);
		if (WaitingTimeSeconds > decimal.Zero)
            sb.Append(" WaitingTimeSeconds: ").Append(WaitingTimeSeconds);
		if (ExtrasCents > decimal.Zero)
			sb.Append(" ExtrasCents: ").Append(ExtrasCents);
		if (TaxCents > decimal.Zero)
			sb.Append(" TaxCents: ").Append(TaxCents);
		if (TollCents > decimal.Zero)
			sb.Append(" TollCents: ").Append(TollCents.ToString());
        if (LeviesCents > decimal.Zero)
            sb.Append(" LeviesCents: ").Append(LeviesCents.ToString());
        if (ReturnToBoundaryFeeCents > decimal.Zero)
			sb.Append(" ReturnToBoundaryFeeCents: ").Append(ReturnToBoundaryFeeCents);
        if (BookingFeeCents > decimal.Zero)
            sb.Append(" BookingFeeCents: ").Append(BookingFeeCents);

        return sb.ToString();
	}
}
