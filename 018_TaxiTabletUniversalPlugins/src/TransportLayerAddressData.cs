/*
 * Base address record for a transport link, with name, address, connection flag and signal members
 * whose defaults mean no signal display; subclasses override the signal members. Also defines the
 * device roles as bit values plus aliases.
 */
using System;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins
{
    public class TransportLayerAddressData : IEquatable<TransportLayerAddressData>
    {
        public override string ToString()
        {
            // A null Name gives an empty string rather than null.
            var output = Name ?? "";
            return output;
        }

        public string Address { get; set; } = "";
        public bool IsConnected { get; set; }

        public string? Name { get; set; }
        public virtual int Rssi { get; set; }
        public virtual string RssiText => "";
        public virtual double RssiPercentage => 100.0;
        public virtual bool ShowRssi => false;
        public virtual bool ShowRssiNumber => false;

        /// <summary>
        /// Two records are equal when Address matches by ordinal comparison; Name, connection state
        /// and signal are ignored.
        /// </summary>
        public bool Equals(TransportLayerAddressData? other)
        {
            return other != null && other.Address == Address;
        }
    }

    public enum DeviceRole
    {
        None = 0,
        Meter,
        Printer,
        CardReader = 4,
        /// <summary>
        /// Both payment terminal roles include the CardReader bit: 4|8 is 12 and 4|16 is 20, so a
        /// test for CardReader matches either one.
        /// </summary>
        PaymentTerminal = CardReader | 8,
        SemiIntegratedPaymentTerminal = CardReader | 16,
        Alarm = 32,
        LoginDevice = 64,
        GPIO = 128,
        LocationDevice = 256,
        NetworkDevice = 512,
        CardPresent = 1024,
        NFC = 2048,
        PointOfSale = 4096,
        CreditCardAuthorization = 8192,
        GetDriverCreditCardSwipe = 16384,
        Peripheral = 32768,
        NT = 65536,
        SamsungKnox = 131072,
        Base = 262144,

        // The names the app's device classes use for the roles above.
        NONE = None,
        /// <summary>
        /// Each alias shares its value with a role above, so Enum.ToString on such a value may
        /// return either name.
        /// </summary>
        Unknown = None,
        METER = Meter,
        AutoFareProvider = Meter,
        WaitingMeter = Meter,
        GPSMeterOptional = Meter,
        TextPrinter = Printer,
        PaymentTerminalSemi = SemiIntegratedPaymentTerminal,
        DriverAlarm = Alarm,
        Login = LoginDevice,
        InputOutput = GPIO,
        InputOutputIOCard = GPIO,
        Io = GPIO,
        Location = LocationDevice,
        Gps = LocationDevice,
        Network = NetworkDevice,
    }
}
