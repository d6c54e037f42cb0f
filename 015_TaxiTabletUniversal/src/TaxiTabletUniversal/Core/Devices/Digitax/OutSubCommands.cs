namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    // The meter's subcommand codes are not in the repository: a real meter needs them filled in from
    // its protocol document. These are placeholders numbered in declaration order, as an enum numbers
    // members without values: they keep the message kinds apart in the send queue, which matches on
    // command and subcommand.
    /// <summary>
    /// Subcommand byte of a frame sent to the meter, following the command byte.
    /// </summary>
    public static class OutSubCommands
    {
        public const byte KeyboardDisableRequest = 0;
        public const byte KeyboardDisableTimeoutRequest = 1;
        public const byte ExtendedMeterStateRequest = 2;
        public const byte EmptyShiftCommand = 3;
        public const byte KeyPressedMessage = 4;
        public const byte OpenShiftInfoRequest = 5;
        public const byte CloseShift = 6;
        public const byte OpenShiftSkipLog = 7;
        public const byte OpenShiftNoSkipLog = 8;
        public const byte GeneralInfoRequest = 9;
        public const byte TripDetailsRequest = 10;
        public const byte MeterStateRequest = 11;
        public const byte FixedPriceRequest = 12;
        public const byte SetTariffRequest = 13;
        public const byte GoVacantRequest = 14;
        public const byte ReplaceExtrasRequest = 15;
        public const byte SetDiscountAmountRequest = 16;
        public const byte ReadTariffQuestion = 17;
        public const byte ShiftInfoRequest = 18;
        public const byte SetTransferDataPointer = 19;
        public const byte TransferData = 20;
        public const byte SetClockRequest = 21;
        public const byte TaxiLightRequest = 22;
        public const byte GetPendingMessagesStatusRequest = 23;
        public const byte GetStatisticalMemoryBlockRequest = 24;
        public const byte LongBufferSearchRequestOldTrips = 25;
        public const byte LongBufferSearchRequestOldTripsNext = 26;
        public const byte LongBufferSearchRequestOldShifts = 27;
        public const byte LongBufferSearchRequestOldShiftsNext = 28;
        public const byte PrinterSpoolerReset = 29;
        public const byte PrinterSpoolerUpdate = 30;
    }
}
