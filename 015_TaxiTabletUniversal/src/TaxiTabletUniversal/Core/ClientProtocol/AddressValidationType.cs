namespace TaxiTabletUniversal.Core.ClientProtocol
{
	/// <summary>
	/// Numbers match the notes below; Undefined, zero, means no check was done.
	/// </summary>
	public enum AddressValidationType
	{
		/// <summary>
		/// Validation not perfomed.
		/// </summary>
		Undefined = 0,
		/// <summary>
		/// Verification via G-NAF address match.
		/// </summary>
		GnafMatch = 1,
		/// <summary>
		/// Verification via street split.
		/// </summary>
		StreetSplit = 2,
		/// <summary>
		/// Verification via suburb match.
		/// </summary>
		Suburb = 3,
		/// <summary>
		/// Verification via street match.
		/// </summary>
		Street = 4,
		/// <summary>
		/// Verification via Address match.
		/// </summary>
		Address = 5,
		/// <summary>
		/// Verification via Place match.
		/// </summary>
		Place = 6
	}
}
