using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// One car on a plot queue. On the wire: the vehicle id (2 bytes, big-endian) and the car's
    /// standard conditions as MoreFlags; the car number is not sent but looked up locally.
    /// </summary>
    public class PlottedCar
    {
        public int VehicleID { get; set; }

        public string CarNumber { get; set; } = "";

        public Conditions JobConditions { get; set; } = new Conditions();

        public bool ShowCondition { get; set; }

        public PlottedCar()
        {
        }

        public PlottedCar(int vehicleID, string carNumber, Conditions jobConditions)
        {
            VehicleID = vehicleID;
            CarNumber = carNumber ?? "";
            JobConditions = jobConditions ?? new Conditions();
        }

        public void ToStream(Stream stream)
        {
            stream.WriteByte((byte)(VehicleID >> 8));
            stream.WriteByte((byte)VehicleID);
            new MoreFlags(JobConditions.StandardConditions).ToStream(stream);
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            VehicleID = sourceBytes[byteIndex++] << 8;
            VehicleID |= sourceBytes[byteIndex++];
            var conditions = new MoreFlags();
            conditions.Parse(sourceBytes, ref byteIndex);
            JobConditions = new Conditions(conditions.ToUInt64(), (string)null);
        }
    }
}
