/*
 * Builds a device information report from strings stored under fixed numeric record keys. Each
 * write-only property puts its value into the _Records dictionary, so only properties that were
 * set are sent, and setting one again replaces its value. ToByte writes the flags, then a two-byte
 * big-endian record count, then each record as a length byte, a two-byte big-endian key and the
 * UTF-8 bytes of the value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class DeviceInfoReport : BasePacket
    {
        public MoreFlags Flags { get; set; } = new MoreFlags(0);
        
        /// <summary>
        /// Counts only the records that have been set. With none set, ToByte writes the flags
        /// followed by 0x00, 0x00.
        /// </summary>
        public Int32 NumberOfRecords { get { return _Records.Count; }  }
        
        /// <summary>
        /// Keys are grouped by device: 1–8 for the meter, 11–14 for the payment terminal, 21–23 for
        /// the modem, 31–35 and 41–45 for the two SIM cards, 51–54 for the printer, 81 for GPIO,
        /// and 100–104 for the tablet and app.
        /// </summary>
        public string MeterModel { set { _Records[1] = value; } }
        public string MeterFirmwareVersion { set { _Records[2] = value; } }
        public string MeterSerialNumber { set { _Records[3] = value; } }
        public string MeterType { set { _Records[4] = value; } }
        public string MeterTariffTableVersion { set { _Records[5] = value; } }
        public string IFBoxLoadedTFirmwareVersion { set { _Records[6] = value; } }
        public string MeterConnection { set { _Records[7] = value; } }
        public string MeterSettings { set { _Records[8] = value; } }
        
        public string PaymentTerminalModel { set { _Records[11] = value; } }
        public string PaymentTerminalFirmwareVersion { set { _Records[12] = value; } }
        public string PaymentTerminalSerialNumber { set { _Records[13] = value; } }
        public string PaymentTerminalConnection { set { _Records[14] = value; } }

        public string ModemModel { set { _Records[21] = value; } }
        public string ModemFirmwareVersion { set { _Records[22] = value; } }
        public string ModemIMEI { set { _Records[23] = value; } }

        public string SIMCard1IMSI { set { _Records[31] = value; } }
        public string SIMCard1PhoneNumber { set { _Records[32] = value; } }
        public string SIMCard1NetworkProvider { set { _Records[33] = value; } }
        public string SIMCard1ICCID { set { _Records[34] = value; } }
        public string SIMCard1SIMIssuer { set { _Records[35] = value; } }

        public string SIMCard2IMSI { set { _Records[41] = value; } }
        public string SIMCard2PhoneNumber { set { _Records[42] = value; } }
        public string SIMCard2NetworkProvider { set { _Records[43] = value; } }
        public string SIMCard2ICCID { set { _Records[44] = value; } }
        public string SIMCard2SIMIssuer { set { _Records[45] = value; } }

        public string PrinterType { set { _Records[51] = value; } }
        public string PrinterFirmwareVersion { set { _Records[52] = value; } }
        public string PrinterSerialNumber { set { _Records[53] = value; } }
        public string PrinterConnection { set { _Records[54] = value; } }

        public string GPIOConnection { set { _Records[81] = value; } }
        public string HardwareID { set { _Records[100] = value; } }
        public string AppVersion { set { _Records[101] = value; } }
        public string DeviceModel { set { _Records[102] = value; } }
        public string DeviceOSVersion { set { _Records[103] = value; } }
        public string DeviceOSBuildNumber { set { _Records[104] = value; } }        

        public byte[] ToByte()
        {
            using (var ms = new MemoryStream())
            {
                Flags.ToStream(ms);

                ms.WriteByte((byte)(NumberOfRecords >> 8));
                ms.WriteByte((byte)NumberOfRecords);

                // Records follow the dictionary's enumeration order, and the code does not sort
                // them by key.
                foreach (var record in _Records)
                {
                    // A record whose value is null makes GetBytes throw ArgumentNullException, so
                    // every property that is set needs a non-null string.
                    byte[] valueByte = Encoding.UTF8.GetBytes(record.Value);
                    // The length takes one byte, so each value must encode to at most 255 UTF-8
                    // bytes. For example, MeterModel "AB" is written as 0x02, 0x00, 0x01, 'A',
                    // 'B'.
                    ms.WriteByte((byte)valueByte.Length);
                    ms.WriteByte( (byte)(record.Key >> 8));
                    ms.WriteByte( (byte)record.Key);
                    ms.Write(valueByte, 0, valueByte.Length);
                }
                return (ms.ToArray());
            }
        }

        public void Parse(byte[] SourceBytes)
        {
            
        }

        /// <summary>
        /// The field initialiser creates the dictionary when the object is constructed, before any
        /// property setter can run.
        /// </summary>
        private Dictionary<Int32, String> _Records = new Dictionary<Int32, string>();
    }
}
