/*
 * Queries the device for its unit data with the "07." message. The request has no payload. The
 * response is a flat list of string fields whose positions are named by ValueIndex, so callers
 * fetch one item with Value instead of counting fields themselves.
 */
using System.Collections.Generic;
using System.Dynamic;
using TaxiTabletUniversal;

namespace Sybeno.RBA.SDK.Message
{
    public class x07_UnitData
    {
        [RBAMessage("07.")]
        public class Request : BaseMessage, IRBARequest
        {
            protected override void ReadFrom(RBAByteReader reader)
            {
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
            }
        }

        [RBAMessage("07.")]
        public class Response : BaseMessage, IRBAResponse
        {
            public enum ValueIndex
            {
                Manufacture,                // 0 - First value returned
                Device,                     // 1
                UnitSerialNumber,           // 2
                RAMSize,                    // 3
                FlashSize,                  // 4
                DigitizerVersion,           // 5
                SecurityModuleVersion,      // 6
                OSVersion,                  // 7
                ApplicationVersion,         // 8
                EFTLVersion,                // 9
                EFTPVersion,                // 10
                DevBatteryLevel,            // 11
                DevBatteryChargeState,      // 12
                ManufacturingSerialNumber,  // 13
                EMVDCKernelType,            // 14
                EMVEngineKernelType,        // 15
                ContactlessDiscoverKernelType,  // 16
                ContactlessExpresspayV3KernelType,  // 17
                ContactlessExpresspayV2KernelType,  // 18
                ContactlessPaypassV3KernelType, // 19
                ContactlessPaypassV3AppType,    // 20
                ContactlessVisaPaywaveKernelType,   // 21
                ContactlessInteracKernelType,   // 22
                ContactlessInterfaceIsSupported // 23
            }

            /// <summary>
            /// Starts empty and is only appended to by ReadFrom, so reading into an instance that
            /// already holds values adds to them rather than replacing them.
            /// </summary>
            private List<string> _values = new List<string>();
            public List<string> Values
            {
                get
                {
                    return _values;
                }
                set
                {
                    _values = value;
                }
            }

            /// <summary>
            /// Indexes the list by the enum's numeric value: Value(ValueIndex.OSVersion) returns
            /// Values[7]. If the device sent fewer fields than that position, the List indexer
            /// throws ArgumentOutOfRangeException.
            /// </summary>
            public string Value(ValueIndex index)
            {
                return _values[(int)index];
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // Reads fields until the reader has no more data, so any number of values is
                // accepted, including none.
                while (reader.More)
                    _values.Add(reader.ReadStringField());
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                foreach (string value in _values)
                    writer.WriteField(value);
            }
        }
    }
}
