using System;

namespace MelbeMex.Taxi.WebAPI.Core.Model
{
    /// <summary>
    /// A booking address: the text shown to the driver and its position in degrees.
    /// </summary>
    public class Address
    {
        public String FullAddress { get; set; }
        public String Suburb { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
