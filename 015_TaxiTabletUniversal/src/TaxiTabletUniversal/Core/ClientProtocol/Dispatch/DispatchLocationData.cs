/*
 * Holds one dispatch location of a booking as plain public fields that start at sentinel defaults.
 * The fields cover address parts, coordinates, customer details and paired flags. SetMifAccuracy
 * derives MifAccuracy from an address validation type, Clone gives a shallow copy, and ToString
 * builds a display address from whichever parts are filled in.
 */
using System;
using System.Text;


namespace TaxiTabletUniversal.Core.ClientProtocol.Dispatch
{
	public class DispatchLocationData
	{
		/// <summary>
		/// The -1 and int.MinValue defaults mark values not yet set; of these, ToString checks only
		/// AreaNumber against -1.
		/// </summary>
		public long LocationID = -1;
		public long BookingID = -1;
		public string City = "";
		public int Sequence = -1;
		public int DispatchX = int.MinValue;
		public int DispatchY = int.MinValue;
		public int PhysicalX = int.MinValue;
		public int PhysicalY = int.MinValue;
		public int AreaSchema = -1;
		public int AreaNumber = -1;
		public int Mode = -1;
		public int Pax = 0;
		public string Number = "";
		public string Unit = "";
		public string Street = "";
		public string Designation = "";
		public string Suburb = "";
		public string Place = "";

		public DateTime PickupTime = DateTime.MinValue;

		public string LocationRemarks = "";

		public string CustomerName = "";

		public int PositionID = -1;
		public string CustomerPhone = "";

		public string CustomerEmail = "";

		public bool COA = false;
		public bool MOA = false;
		public bool CCO = false;
		public bool EOA = false;

		public bool MOARequested = false;
		public bool COARequested = false;
		public bool CCORequested = false;
		public bool EOARequested = false;

		public string Postcode = String.Empty;
		public bool PopulatedByGNAF = false;
		public bool NoJobLeg = false;	// Indicates that only the first location, normally the pickup, on this object should be added

		public MIFAccuracy MifAccuracy;

		/// <summary>
		/// Overwrites MifAccuracy on each call. GnafMatch, Place, Undefined and any unlisted value
		/// give AccurateMIF; Address and Street give ApproximateStreet; StreetSplit gives
		/// ApproximateSplit; Suburb gives ApproximateSuburb.
		/// </summary>
		public void SetMifAccuracy(AddressValidationType _validationType)
		{
			switch (_validationType)
			{
				case AddressValidationType.GnafMatch:
					MifAccuracy = MIFAccuracy.AccurateMIF;
					break;

				case AddressValidationType.Address:
					MifAccuracy = MIFAccuracy.ApproximateStreet;
					break;

				case AddressValidationType.Place:
					MifAccuracy = MIFAccuracy.AccurateMIF;
					break;

				case AddressValidationType.Street:
					MifAccuracy = MIFAccuracy.ApproximateStreet;
					break;

				case AddressValidationType.StreetSplit:
					MifAccuracy = MIFAccuracy.ApproximateSplit;
					break;

				case AddressValidationType.Suburb:
					MifAccuracy = MIFAccuracy.ApproximateSuburb;
					break;

				case AddressValidationType.Undefined:
					MifAccuracy = MIFAccuracy.AccurateMIF;
					break;

				default:
					MifAccuracy = MIFAccuracy.AccurateMIF;
					break;
			}
		}

		/// <summary>
		/// Shallow copy via MemberwiseClone: every field value is copied, and string fields share
		/// the same immutable instances.
		/// </summary>
		public DispatchLocationData Clone()
		{
			return (DispatchLocationData)MemberwiseClone();
		}


		/// <summary>
		/// Skips empty or whitespace parts. Unit is joined to Number with a slash, then Street
		/// follows with its camel-cased Designation, then a line break, Suburb and a space. E.g.
		/// Unit "2", Number "15", Suburb "Richmond" and AreaNumber 7 give "2/15", a line break,
		/// then "Richmond (Area 7)".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(100);

			if (!String.IsNullOrWhiteSpace(this.Place))
			{
				sb.Append(this.Place);
				sb.Append(" - ");
			}

			bool hasUnit = !String.IsNullOrWhiteSpace(this.Unit);
			bool hasNumber = !String.IsNullOrWhiteSpace(this.Number);
			bool hasStreet = !String.IsNullOrWhiteSpace(this.Street);
			bool hasSuburb = !String.IsNullOrWhiteSpace(this.Suburb);
			if (hasUnit || hasNumber || hasStreet || hasSuburb)
			{
				if (hasUnit)
				{
					sb.AppendFormat("{0}/", this.Unit);
				}

				if (hasNumber)
				{
					sb.Append(this.Number);
				}

				if (hasStreet)
				{
					// Add a space between number and street
					if (hasNumber) sb.Append(" ");

					sb.AppendFormat("{0} {1}", this.Street, StringParser.MakeCamelCase(this.Designation));
				}

				// Add a new line between street and suburb
				sb.Append(Environment.NewLine);

				if (hasSuburb)
				{
					sb.Append(this.Suburb);
				}

				// Add a space between suburb and area number
				sb.Append(" ");
			}

			// -1 means no area; any other value, including 0, is printed.
			if (this.AreaNumber != -1)
			{
				sb.AppendFormat("(Area {0})", this.AreaNumber);
			}

			return sb.ToString();
		}
	}
}
