namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    // The meter's command codes are not in the repository: a real meter needs them filled in from its
    // protocol document, each as the two characters of its command and subcommand. Until then each
    // member holds its own name, which no two-character code matches, so every message from a meter
    // is logged as unhandled.
    /// <summary>
    /// Command and subcommand characters of a message from the meter, as HandleMessage joins them
    /// into one string.
    /// </summary>
    public static class InCommands
    {
        public const string ShiftMemory = nameof(ShiftMemory);
        public const string TransferDataReceived = nameof(TransferDataReceived);
        public const string ApplicationEvent = nameof(ApplicationEvent);
        public const string GeneralInfo = nameof(GeneralInfo);
        public const string ExtendedStatus = nameof(ExtendedStatus);
        public const string ExtendedTripDetails = nameof(ExtendedTripDetails);
        public const string FullShiftDetails = nameof(FullShiftDetails);
        public const string FullShiftInfo = nameof(FullShiftInfo);
        public const string LongBufferSearchResultOldShifts = nameof(LongBufferSearchResultOldShifts);
        public const string LongBufferSearchResultOldTrips = nameof(LongBufferSearchResultOldTrips);
        public const string LongBufferSearchResultOldTripsNext = nameof(LongBufferSearchResultOldTripsNext);
        public const string LongBufferSearchResultOldShiftsNext = nameof(LongBufferSearchResultOldShiftsNext);
        public const string LongBufferSearchCompleted = nameof(LongBufferSearchCompleted);
        public const string TripDetails = nameof(TripDetails);
        public const string LastClosedShift = nameof(LastClosedShift);
        public const string OpenShift = nameof(OpenShift);
        public const string TariffQuestion = nameof(TariffQuestion);
    }
}
