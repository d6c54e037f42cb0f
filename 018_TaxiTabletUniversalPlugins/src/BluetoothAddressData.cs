/*
 * Carries a Bluetooth device's name, address and signal strength, and turns the signal reading
 * into the text, bar percentage and visibility flags that the base address type leaves empty. An
 * Rssi of 0 means there is no reading.
 */
using System;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins
{
    public class BluetoothAddressData : TransportLayerAddressData
    {
        public BluetoothAddressData(string name, string address, int rssi  = 0)
        {
            Name = name;
            Address = address;
            Rssi = rssi;
        }


        public override string RssiText
        {
            get
            {
                if (Rssi == 0)
                    return "";

                return $"{Rssi} ";
            }
        }

        public override double RssiPercentage
        {
            get
            {
                var percentage = 0.0;

                if (Rssi != 0)
                {
                    double tempVal = Math.Abs(Rssi);
                    if (tempVal > 100) tempVal = 100;
                    if (tempVal < 30) tempVal = 30;
                    // Maps the clamped magnitude range 30 to 100 onto 100 down to 0. For example,
                    // Rssi -65 gives (100-65)*(5/3.5) = 50, while -20 and -30 both give 100.
                    tempVal = (100 - tempVal) * (5.0 / 3.5);

                    percentage = tempVal;
                }

                return percentage;
            }
        }
        
        public override bool ShowRssi => Rssi != 0;

        public override bool ShowRssiNumber => GlobalState.IsAdmin && ShowRssi;
    }
}
