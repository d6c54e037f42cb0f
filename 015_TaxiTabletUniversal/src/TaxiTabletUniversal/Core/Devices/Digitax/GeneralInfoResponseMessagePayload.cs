using System;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    /// <summary>
    /// Decodes the meter's general info reply. The ASCII and binary parsers read the same fields in
    /// the same order and widths, so a field added to one must be added to the other at the same
    /// position.
    /// </summary>
    public class GeneralInfoResponseMessagePayload : BasicMessagePayload
    {
        public string VehicleID { get; private set; } = "";
        public uint DriverID { get; private set; }
        public byte MeterStatus { get; private set; }          // Bit#0 = Key1(0->ON,1->OFF), Bit#1 = Fare busy, Bit#2 = Waiting Busy, Bit#3 = free, Bit#4 = Key2 (0->ON, 1->OFF), Bit#5 = Menu Mode, Bit#6 = Salesman Mode, Bit#7 = Edit Mode (I)
        public byte ReleaseNumber { get; private set; }          // Instruction set version.  Same as the Digitax IndigoCallbackEndpoint.c class has in minor field, so is an Indigo version number such as these identified: 0x23, 0x2F, 0x30, 12, 14, 15
        public byte TaximeterFamilyID { get; private set; }      // 0xA0 for old F1+, with hardware f1+,  0xF0 for new F1+, with f3 hardware, 0xA1 for F4/F4Slim
        public byte FirmwareCoreVersion { get; private set; }
        public ushort FirmwareCustomCodes { get; private set; }  // USA Mode = 0x01, Estonia = 0x02, RSA = 0x04, Spanish mode = 0x08, German mode = 0x10, Argentina mode = 0x20, Italian Mode =0x40, KSA Mode = 0x80, Gold Coast Mode = 0x100
        public byte FirmwareVersionNumber { get; private set; }
        public byte FirmwareSubVersionNumber { get; private set; }
        public byte HardwareVersion { get; private set; }       // 0x00 = F1+;            0x01 = F3+ (Fusion);  0x02 = F1Embedded; 0x03 = M1;	  0x04 = Force One;  0x05 = X-ONE; Mobile; 0x06 = X-One; Mobile Android; 0x07 = M1 MDT; Mobile; 0x08 = M1 Plus (OV); Mobile;0x9 = F4 Slim
        /// <summary>
        /// Readable model name built from HardwareVersion, for example 0x09 gives "F4 Slim". It is
        /// empty when the name conversion throws.
        /// </summary>
        public string HardwareModel
        {
            get
            {
                string model = string.Empty;
                try
                {
                    // A HardwareVersion outside the enum still casts, and the cast's ToString
                    // gives the number as text rather than throwing.
                    model = StringParser.AddSpacesToCamelCaseString(((HardwareVersions)HardwareVersion).ToString());
                }
                catch
                {
                    // Do nothing.
                }
                return model;
            }
        }

        /// <summary>
        /// The order gives the values 0 through 9, matching HardwareVersion codes. Reordering or
        /// inserting members changes every name after that point.
        /// </summary>
        enum HardwareVersions
        {
            F1Plus,
            F3Plus,
            F1Embedded,
            M1,
            ForceOne,
            XOne,
            XOneAndroid,
            M1Mdt,
            M1Plus,
            F4Slim
        }

        public byte HardwareRelease { get; private set; }     // 0 for hardware beta, 1 for hardware version1 etc, increases when component change, code not changed
        public byte DataFlashTest { get; private set; }       // 0 = not done  ; 1 = done and useable < 10% ; 2 = done and useable > 10%
        public byte DataFlashOverUsedPages { get; private set; } // number of used pages over the 10%up to 250
        public byte GateArrayVersion { get; private set; }   
        public uint KConstant { get; private set; }          // expressed in *256
        public byte DecimalDigitsForMoney { get; private set; }
        public byte LongBufferFlags { get; private set; }    // Bit#0 = SHORT_BUFFER, Bit#7 = EPROM eep_mode_Prepare_New_Buffer
        public byte ConfigurationFlags { get; private set; } // 0x01: Do not use round rectangle; 0x02: GS in hired
        public ushort TariffsCRC { get; private set; }
        public uint MeterSerialDate { get; private set; }   // Seconds from 1 jan 1970. 0xFFFFFF if e2prom not programmed
        public byte NationalFlags { get; private set; }      // if bit 0 is set Metric Display,  if bit 3 gst used, if bit 3 priority to “h”, if bit 1 G(rapid fare)S(lowdown)US used, PCI info in address display - added 071204
        public byte MESCount { get; private set; }           // MES memories number
        public byte MESSize { get; private set; }            // MES memory size
        public string FirmwareCountry { get; private set; } = "";              // This is the 5-character name like DG005, DU451, DS002 etc of special firmware versions
        public string FirmwareReleaseDate { get; private set; } = "";         // This is the 17-character formatted name gotten with the VerB command that collates the country, revision, version and subversion fields.
        public string FirmwareName { get; private set; } = "";                 // This is the real name of the firmware, as seen by running the Digitax Explorer tool 17/3/15
        public string HardwareID { get; private set; } = "";                   // This is the actual hardware ID type of the meter, read from the EEPRom 17/3/15
        public string ModemIMEI { get; private set; } = "";                    // 20/12/17

        /// <summary>
        /// Every read advances offset by the field's width, so a skipped field must still be read.
        /// Returns false and logs the error if the payload is short or malformed.
        /// </summary>
        public override bool ParseASCII(byte[] payload)
        {
            int offset = 0;
            try
            {
                VehicleID = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 10);
                DriverID = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref offset);
                MeterStatus = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                // Reads a field that is not kept, only to move past it to ReleaseNumber.
                DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                ReleaseNumber = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                TaximeterFamilyID = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                FirmwareCoreVersion = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                FirmwareCustomCodes = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref offset);
                FirmwareVersionNumber = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                FirmwareSubVersionNumber = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                HardwareVersion = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                // Reads and drops a 3-byte field and then a 2-byte field, so the offset lines up
                // with HardwareRelease.
                DigitaxASCIIByteConverter.Read3ByteValue(payload, ref offset);
                DigitaxASCIIByteConverter.Read2ByteValue(payload, ref offset);
                HardwareRelease = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                FirmwareCountry = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 5);
                FirmwareReleaseDate = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 17);
                DataFlashTest = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                DataFlashOverUsedPages = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                GateArrayVersion = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                // Reads and drops 2 bytes that come before KConstant.
                DigitaxASCIIByteConverter.Read2ByteValue(payload, ref offset);
                KConstant = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref offset);
                DecimalDigitsForMoney = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                LongBufferFlags = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                ConfigurationFlags = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                TariffsCRC = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref offset);
                // Only 3 bytes are read into this uint, so the largest value it can hold is
                // 0xFFFFFF.
                MeterSerialDate = DigitaxASCIIByteConverter.Read3ByteValue(payload, ref offset);
                NationalFlags = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                MESCount = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                MESSize = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                FirmwareName = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 26);
                HardwareID = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 17);
                ModemIMEI = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 16);
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed ASCII parsing of GeneralInfoResponseMessagePayload",
                    ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Numbers are little-endian here. Unlike the ASCII parse, the last three strings have
        /// trailing NUL padding trimmed.
        /// </summary>
        public override bool ParseBinary(byte[] payload)
        {
            int offset = 0;
            uint uintValue;
            byte byteValue;
            ushort ushortValue;
            try
            {
                VehicleID = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 10);
                ReadLittleEndian(payload, ref offset, out uintValue);
                DriverID = uintValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                MeterStatus = byteValue;
                // Reads into byteValue and then overwrites it on the next read, which only skips
                // the byte.
                ReadLittleEndian(payload, ref offset, out byteValue);
                ReadLittleEndian(payload, ref offset, out byteValue);
                ReleaseNumber = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                TaximeterFamilyID = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                FirmwareCoreVersion = byteValue;
                ReadLittleEndian(payload, ref offset, out ushortValue);
                FirmwareCustomCodes = ushortValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                FirmwareVersionNumber = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                FirmwareSubVersionNumber = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                HardwareVersion = byteValue;
                // Reads and drops a 3-byte value and then a 2-byte value to keep the offset
                // aligned with the ASCII layout.
                Read3ByteLittleEndian(payload, ref offset, out uintValue);
                ReadLittleEndian(payload, ref offset, out ushortValue);
                ReadLittleEndian(payload, ref offset, out byteValue);
                HardwareRelease = byteValue;
                FirmwareCountry = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 5);
                FirmwareReleaseDate = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 17);
                ReadLittleEndian(payload, ref offset, out byteValue);
                DataFlashTest = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                DataFlashOverUsedPages = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                GateArrayVersion = byteValue;
                // Reads and drops 2 bytes. The next read replaces ushortValue anyway.
                ReadLittleEndian(payload, ref offset, out ushortValue);
                ReadLittleEndian(payload, ref offset, out uintValue);
                KConstant = uintValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                DecimalDigitsForMoney = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                LongBufferFlags = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                ConfigurationFlags = byteValue;
                ReadLittleEndian(payload, ref offset, out ushortValue);
                TariffsCRC = ushortValue;
                Read3ByteLittleEndian(payload, ref offset, out uintValue);
                MeterSerialDate = uintValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                NationalFlags = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                MESCount = byteValue;
                ReadLittleEndian(payload, ref offset, out byteValue);
                MESSize = byteValue;
                // Trims fixed-width strings padded with NULs down to their real text.
                FirmwareName = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 26).TrimEnd('\0');
                HardwareID = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 17).TrimEnd('\0');
                ModemIMEI = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 16).TrimEnd('\0');
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of GeneralInfoResponseMessagePayload",
                    ex);
                return false;
            }

            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("   Vehicle ID: ").Append(VehicleID).Append("\r\n");
            sb.Append("   Driver ID: ").Append(DriverID.ToString()).Append("\r\n");
            sb.Append("   Family ID: ").Append(TaximeterFamilyID.ToString()).Append("\r\n");
            sb.Append("   FirmwareVersion: ").Append(FirmwareVersionNumber.ToString()).Append("\r\n");
            sb.Append("   FirmwareSubVersion: ").Append(FirmwareSubVersionNumber.ToString()).Append("\r\n");
            sb.Append("   HardwareVersion: ").Append(HardwareVersion.ToString()).Append("\r\n");
            sb.Append("   FirmwareCountry: ").Append(FirmwareCountry).Append("\r\n");
            sb.Append("   FirmwareReleaseDate: ").Append(FirmwareReleaseDate).Append("\r\n");
            sb.Append("   FirmwareName: ").Append(FirmwareName).Append("\r\n");
            sb.Append("   HardwareID: ").Append(HardwareID).Append("\r\n");
            sb.Append("   ModemIMEI: ").Append(ModemIMEI).Append("\r\n");
            sb.Append("   TariffsCRC: ").Append(TariffsCRC).Append("\r\n");
            sb.Append("   DecimalDigitsForMoney: ").Append(DecimalDigitsForMoney).Append("\r\n");
            sb.Append("   NationalFlags: ").Append(NationalFlags).Append("\r\n");
            sb.Append("   ReleaseNumber: ").Append(ReleaseNumber).Append("\r\n");
            sb.Append("   GateArrayVersion: ").Append(GateArrayVersion).Append("\r\n");
            sb.Append("   ConfigurationFlags: ").Append(ConfigurationFlags).Append("\r\n");

            return sb.ToString();
        }
    }
}
