/*
 * Decodes a trip summary from a run of fixed-width text fields into typed properties, and formats
 * them as readable text. ParseASCII and ParseBinary walk the same field sequence with the same
 * widths, differing only in which converter reader pulls each field. A shared position cursor
 * moves from field to field, so the reads must stay in this order. On any exception, each parser
 * logs and returns false, and properties assigned before the failing field keep their new values.
 */
using System;
using System.Globalization;
using System.Text;


namespace TaxiTabletUniversal.Core.Devices.Digitax
{
	public class TripDetailsMessagePayload : BasicMessagePayload
	{
		/// <summary>
		/// Starts as an empty string rather than null, and keeps that value until a parse assigns
		/// it.
		/// </summary>
		public string CarNumber { get; private set; } = "";
		public uint DriverNumber { get; private set; }
		public uint TripNumber { get; private set; }
		public uint TotalFareCents { get; private set; }
		public uint ExtrasCents { get; private set; }
		public ushort TipsCents { get; private set; }
		public DateTime TripStartTime { get; private set; }
		public DateTime TripEndTime { get; private set; }
		/// <summary>
		/// Both distances hold one fractional digit, built from a four-digit whole part and a
		/// one-digit tenth.
		/// </summary>
		public decimal TotalDistance { get; private set; }
		public decimal HiredDistance { get; private set; }

		/// <summary>
		/// The parsers cast a single digit to this enum, so the implicit values 0, 1 and 2 follow
		/// declaration order; reordering the members changes which digit maps to which trip type.
		/// </summary>
		public enum TypeOfTrip
		{
			NormalWithSeatSensor,
			BlackTrip,
			NormalWithoutSeatSensor
		}
		public TypeOfTrip TripType
        {
			get;
			private set;
        }

		public enum TypeOfPayment
		{
			Cash = 0,
			CreditCard = 1,
			PrepaidBadge = 2,
			CorporateCard = 3
		}

		public TypeOfPayment PaymentType
        {
			get;
			private set;
        }
		/// <summary>
		/// Reads these fields in order, with these widths: car number 10, day 2, month 2, year 4,
		/// driver 8, trip 6, fare 8, extras 8, tips 4, start hour and minute 2 each, end hour and
		/// minute 2 each, total and hired distance 4+1 each, trip type 1 and payment type 1, for 72
		/// in all.
		/// </summary>
		public override bool ParseASCII(byte[] payload)
		{
			uint day, month, year;
			uint endHour, endMinute;
			uint startHour, startMinute;

			int position = 0;
			try
			{
				CarNumber = DigitaxASCIIByteConverter.ReadString(payload, ref position, 10);
				// Numeric fields go through Convert, which accepts surrounding whitespace but
				// throws on non-digit text; the catch below turns any such throw into a false
				// return.
				day = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 2));
				month = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 2));
				year = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 4));
				DriverNumber = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 8));
				TripNumber = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 6));
				TotalFareCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 8));
				ExtrasCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 8));
				// Tips use a 16-bit value, and a four-digit field reaches at most 9999, which
				// fits.
				TipsCents = Convert.ToUInt16(DigitaxASCIIByteConverter.ReadString(payload, ref position, 4));
				startHour = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 2));
				startMinute = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 2));
				// Seconds are set to zero. An impossible date, such as month 13, makes the
				// DateTime constructor throw, and the parse fails.
				TripStartTime = new DateTime((Int32)year, (Int32)month, (Int32)day, (Int32)startHour, (Int32)startMinute, 0);
				endHour = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 2));
				endMinute = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref position, 2));
				// The end time reuses the trip's single date, because the payload carries no
				// separate end date.
				TripEndTime = new DateTime((Int32)year, (Int32)month, (Int32)day, (Int32)endHour, (Int32)endMinute, 0);

				// Joins the whole and tenth parts; for example, "0123" and "4" become "0123.4",
				// which parses to 123.4.
				string km = DigitaxASCIIByteConverter.ReadString(payload, ref position, 4) + "." + DigitaxASCIIByteConverter.ReadString(payload, ref position, 1);
				// Convert.ToDecimal is given the invariant culture, so the dot is always parsed as
				// the decimal separator.
				TotalDistance = Convert.ToDecimal(km, CultureInfo.InvariantCulture);
				km = DigitaxASCIIByteConverter.ReadString(payload, ref position, 4) + "." + DigitaxASCIIByteConverter.ReadString(payload, ref position, 1);
				HiredDistance = Convert.ToDecimal(km, CultureInfo.InvariantCulture);
				// A digit such as "1" is cast to BlackTrip, and the cast does not reject values
				// that have no matching member.
				TripType = (TypeOfTrip)Convert.ToByte(DigitaxASCIIByteConverter.ReadString(payload, ref position, 1));
				// Uses the same single-digit cast; for example, "1" gives CreditCard.
				PaymentType = (TypeOfPayment)Convert.ToByte(DigitaxASCIIByteConverter.ReadString(payload, ref position, 1));

			}
			catch (Exception ex)
			{
				Logger.LogException(EventName, "Failed ASCII parsing TripDetailsMessagePayload", ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Follows the ASCII layout field for field, but pulls each field with ReadShortString and
		/// builds the dates directly from int values.
		/// </summary>
		public override bool ParseBinary(byte[] payload)
		{
			int day, month, year;
			int endHour, endMinute;
			int startHour, startMinute;

            int position = 0;
			try
            {
				CarNumber = DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 10);
				day = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 2));
				month = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 2));
				year = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 4));
				DriverNumber = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 8));
				TripNumber = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 6));
				TotalFareCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 8));
				ExtrasCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 8));
				TipsCents = Convert.ToUInt16(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 4));
				startHour = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 2));
				startMinute = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 2));
				TripStartTime = new DateTime(year, month, day, startHour, startMinute, 0);
				endHour = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 2));
				endMinute = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 2));
				TripEndTime = new DateTime(year, month, day, endHour, endMinute, 0);
				string km = DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 4) + "." + DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 1);
				TotalDistance = Convert.ToDecimal(km, CultureInfo.InvariantCulture);
				km = DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 4) + "." + DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 1);
				HiredDistance = Convert.ToDecimal(km, CultureInfo.InvariantCulture);
				TripType = (TypeOfTrip)Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 1));
				PaymentType = (TypeOfPayment)Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref position, 1));
			}
			catch (Exception ex)
            {
				Logger.LogException(EventName, "Failed binary parsing of TripDetailsMessagePayload", ex);
				return false;
			}
            return true;
		}

		/// <summary>
		/// Lists every property on its own CRLF-terminated line. Amounts print as raw cents, and
		/// times print in the current culture's format.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder("TripDetailsMessagePayload:\r\n");
			builder.Append("   Car #: ").Append(CarNumber).Append("\r\n");
			builder.Append("   Driver #: ").Append(DriverNumber).Append("\r\n");
			builder.Append("   Trip #: ").Append(TripNumber.ToString()).Append("\r\n");
			builder.Append("   Total Fare: ").Append(TotalFareCents.ToString()).Append("\r\n");
			builder.Append("   Extras: ").Append(ExtrasCents.ToString()).Append("\r\n");
			builder.Append("   Tips: ").Append(TipsCents.ToString()).Append("\r\n");
			builder.Append("   Start Time: ").Append(TripStartTime.ToString()).Append("\r\n");
			builder.Append("   End Time: ").Append(TripEndTime.ToString()).Append("\r\n");
			builder.Append("   Total Distance: ").Append(TotalDistance.ToString()).Append("\r\n");
			builder.Append("   Hired Distance: ").Append(HiredDistance.ToString()).Append("\r\n");
			builder.Append("   Trip Type: ").Append(TripType.ToString()).Append("\r\n");
			builder.Append("   Payment Type: ").Append(PaymentType.ToString()).Append("\r\n");
			return builder.ToString();
		}
	}
}
