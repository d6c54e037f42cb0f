/*
 * Decodes fixed-price set fares and the meter's special extras, and tracks each extra's selection
 * state. MeterSetFaresModule.Parse reads a flags byte and a one-byte count, then length-prefixed
 * fare blocks. Each block holds a one-byte ID, a big-endian 32-bit price and a MoreFlags value
 * whose bits say whether pickup and destination texts follow. Slot 0 always holds a "Standard
 * Fare" placeholder with a negative price. MeterSpecialExtra parses its own fields in sequence and
 * raises change notifications for its state flags. Reset and IsManualSelectionAllowed set and
 * check that state against the current tariff, job and vehicle.
 */
using System;
using System.Linq;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class MeterSetFare : IEquatable<MeterSetFare>
    {
        /// <summary>
        /// These values are bit positions, not masks; Parse shifts them, so DestinationPresent
        /// becomes mask 0x2.
        /// </summary>
        public enum Flags
        {
            PickupPresent = 0,
            DestinationPresent = 1
        }

        public int ID { get; set; }
        public int Price { get; set; }
        public string PriceLabel
        {
            get
            {
                // The standard placeholder's int.MinValue price lands here and shows the localized
                // "none" text.
                if (Price < 0)
                    return AppState.Language.None;

                return Money.CentsToCurrencyString(Price, AppState.CurrentCulture);
            }
        }
        public string Label
        {
            get
            {
                // Example: pickup "Airport" and destination "City" give "Airport To City". Pickup
                // alone gives "Airport" with a trailing space, and a negative price gives
                // "Standard Fare".
                if (Price >= 0)
                {
                    var builder = new StringBuilder();
                    if (!string.IsNullOrEmpty(Pickup))
                    {
                        builder.Append(Pickup)
                            .Append(' ');
                    }
                    if (!string.IsNullOrEmpty(Destination))
                    {
                        builder.Append("To " + Destination);
                    }
                    return builder.ToString();
                }
                return "Standard Fare";
            }
        }
        public string Pickup { get; set; } = "";
        public string Destination { get; set; } = "";

        /// <summary>
        /// Equality uses only ID, so two fares with the same ID but different prices compare equal.
        /// </summary>
        public bool Equals(MeterSetFare? other)
        {
            return other is not null && other.ID == ID;
        }
    }

    public class MeterSetFaresModule : BasePacket, IConfigPacket
    {
        public int Flags { get; private set; }

        /// <summary>
        /// Before any parse, only the standard placeholder exists, so index 0 is always present.
        /// </summary>
        public MeterSetFare[] SetFares { get; private set; } = [new() { ID = 0, Price = int.MinValue }];

        public MeterSetFaresModule() { }
        public MeterSetFaresModule(byte[] data) { Parse(data); }

        public void Parse(byte[] data)
        {
            var index = 0;

            Flags = data[index++];
            var count = data[index++];
            // Example: a count of 3 gives an array of 4, where slot 0 is the placeholder and slots
            // 1 to 3 come from the blocks.
            SetFares = new MeterSetFare[count + 1];
            SetFares[0] = new MeterSetFare { ID = 0, Price = int.MinValue };

            for (var i = 1; i <= count; i++)
            {
                // block records where the fare body starts, and the final jump uses it to reach
                // the next block whatever the body consumed.
                ReadBigEndian(data, ref index, out ushort blockSize);
                var block = index;

                var id = data[index++];
                // The price is in cents, as PriceLabel formats it through the cents-to-currency
                // conversion.
                ReadBigEndian(data, ref index, out int price);

                var flags = new MoreFlags();
                flags.Parse(data, ref index);
                var flagsValue = flags.ToUInt32();

                string? pickup = null;
                // Pickup text precedes destination text when both are present, so the bit checks
                // must run in this order.
                if ((flagsValue & (1u << (int)MeterSetFare.Flags.PickupPresent)) != 0)
                {
                    var nText = new NullTerminatedText();
                    nText.Parse(data, ref index);
                    pickup = nText.ToString();
                }

                string? destination = null;
                if ((flagsValue & (1u << (int)MeterSetFare.Flags.DestinationPresent)) != 0)
                {
                    var nText = new NullTerminatedText();
                    nText.Parse(data, ref index);
                    destination = nText.ToString();
                }

                SetFares[i] = new MeterSetFare
                {
                    ID = id,
                    Price = price,
                    Pickup = pickup,
                    Destination = destination,
                };

                // Moving to block start plus size skips any fields this parser does not read.
                index = block + blockSize;
            }
        }
    }

    public class MeterSpecialExtra : BasePacket
    {
        [Flags]
        public enum Flag
        {
            /// <summary>
            /// Unlike the set fare flags, these are bit masks tested directly with HasFlag.
            /// </summary>
            LabelPresent = 0x01,
            ManualBookingDisabled = 0x02,
            ManualHailDisabled = 0x04,
            ManualConditionsPresent = 0x08,
            FleetSequenceNumberPresent = 0x10,
            ExtendedExtraSettingsPresent = 0x20,
            FilterOnBookingConditions = 0x40
        }

        public Flag Flags { get; private set; }
        public int Id { get; private set; }
        public int Price { get; private set; }
        public int FleetSequenceNumber { get; private set; }
        public string PriceLabel { get => Money.CentsToCurrencyString(Price, AppState.CurrentCulture); }
        public string Label { get; private set; } = "";
        /// <summary>
        /// These are inverted: the flag being set means manual selection is disabled.
        /// </summary>
        public bool IsManualSelectionAllowedOnBooking { get => Flags.HasFlag(Flag.ManualBookingDisabled) == false; }
        public bool IsManualSelectionAllowedOnStreetHail { get => Flags.HasFlag(Flag.ManualHailDisabled) == false; }
        public bool AppliesOnlyToSpecificFleet { get => Flags.HasFlag(Flag.FleetSequenceNumberPresent); }
        public bool FilterOnBookingConditions { get => Flags.HasFlag(Flag.FilterOnBookingConditions); }
        public Conditions ManualSelectionJobConditions { get; private set; } = new();
        public ExtraType Type { get; private set; }
        public bool IncludeInRunningFare { get; private set; }

        public bool IsVisible
        {
            get => _IsVisible;

            set
            {
                _IsVisible = value;
                // Every assignment raises a change notification, even when the value is unchanged.
                RaisePropertyChanged(() => IsVisible);
            }
        }
        public bool IsSelected
        {
            get => _IsSelected;

            set
            {
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
        public bool IsConfirmed
        {
            get => _IsConfirmed;

            set
            {
                _IsConfirmed = value;
                RaisePropertyChanged(() => IsConfirmed);
            }
        }
        public bool IsAutoExtra
        {
            get => _IsAutoExtra;

            set
            {
                _IsAutoExtra = value;
                RaisePropertyChanged(() => IsAutoExtra);
            }
        }
        public object? Tag { get; set; }

        private bool _IsVisible;
        private bool _IsSelected;
        private bool _IsConfirmed;
        private bool _IsAutoExtra;

        public void Parse(byte[] data)
        {
            var idx = 0;
            Parse(data, ref idx);
        }

        /// <summary>
        /// Fields are read in a fixed order, and the optional ones appear only when their flag bit
        /// is set: ID, price, flags, label, conditions, fleet number, then extended settings.
        /// </summary>
        public void Parse(byte[] data, ref int byteIndex)
        {
            // The ID is a single byte, 0 to 255.
            Id = data[byteIndex++];
            ReadBigEndian(data, ref byteIndex, out int price);
            Price = price;

            var flag = new MoreFlags();
            flag.Parse(data, ref byteIndex);
            Flags = (Flag)flag.ToUInt32();

            if (Flags.HasFlag(Flag.LabelPresent))
            {
                NullTerminatedText nText = new NullTerminatedText();
                nText.Parse(data, ref byteIndex);
                Label = nText.ToString();
            }

            if (Flags.HasFlag(Flag.ManualConditionsPresent))
            {
                ulong value = 0;
                // The shift runs 32, 24, 16, 8, 0, so five bytes are read high byte first; bytes
                // 01 00 00 00 02 give 0x0100000002.
                for (int i = 4 * 8; i >= 0; i -= 8)
                {
                    value |= Convert.ToUInt64(data[byteIndex++]) << i;
                }
                NullTerminatedText nText = new NullTerminatedText();
                nText.Parse(data, ref byteIndex);
                string tag = nText.Text;

                ManualSelectionJobConditions = new Conditions(value, tag);
            }

            if (Flags.HasFlag(Flag.FleetSequenceNumberPresent))
            {
                // The fleet sequence number is one byte and stays 0 when the flag is absent.
                FleetSequenceNumber = data[byteIndex++];
            }

            if (Flags.HasFlag(Flag.ExtendedExtraSettingsPresent))
            {
                var nText = new NullTerminatedText();
                nText.Parse(data, ref byteIndex);
                // If the JSON does not deserialize, Type and IncludeInRunningFare keep their
                // previous values.
                if (JsonSerializer.TryDeserialize(nText.ToString(), out ExtendedExtraSettings? settings, out _) && settings is not null)
                {
                    Type = settings.Type;
                    IncludeInRunningFare = settings.IncludeInFare;
                }
            }
        }

        public void Reset(SoftMeterTariff tariff)
        {
            if (tariff.AutomaticExtraIds.Contains(Id))
            {
                // if this is an automatic extra, reset to the auto selected state and skip everything else
                IsVisible = true;
                IsSelected = true;
                IsConfirmed = true;
                IsAutoExtra = true;
                return;
            }

            // A manual extra is shown only when selection is allowed, and it starts unselected and
            // unconfirmed.
            IsVisible = IsManualSelectionAllowed();
            IsSelected = false;
            IsConfirmed = false;
            IsAutoExtra = false;
        }

        public bool IsManualSelectionAllowed()
        {
            bool parentConditionsMet;
            JobData? jobData;
            // Booking rules apply only to a current dispatched booking; with no current job, or a
            // street hail, the hail rule is used.
            if (AppState.Jobs.TryGetCurrentJob(out jobData) && jobData.IsDispatchedBooking)
            {
                parentConditionsMet = IsManualSelectionAllowedOnBooking;
            }
            else
            {
                parentConditionsMet = IsManualSelectionAllowedOnStreetHail;
            }

            if (!parentConditionsMet)
            {
                return false;
            }

            // When filtering on booking conditions, the job's conditions are tested, with an empty
            // Conditions when there is no job. Otherwise the vehicle's conditions are tested.
            if (FilterOnBookingConditions)
            {
                return Conditions.MeetsConditions(jobData?.JobPacket.JobConditions ?? new Conditions(), ManualSelectionJobConditions);
            }

            return AppState.Vehicle.MeetsConditions(ManualSelectionJobConditions);
        }
    }
}
