namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// The numbers are wire codes and do not follow declaration order. Every value must stay unique
    /// and match the meter protocol.
    /// </summary>
    public enum MegTaxMessageType : byte
    {
        /// <summary>
        /// Logon codes, 8 and 6, sit apart from the rest of the sequence. Change them only to match
        /// the meter.
        /// </summary>
        DriverLogon = 8,
        MDTDriverLogonToMeter = 6, //MDT has logged on
        MDTToMeterBaseLogonDenied = 22,  //Internal 
        /// <summary>
        /// Connection opens with this message. The meter answers with TerminalPresent (1).
        /// </summary>
        RQTerminalPresent = 0, //This is the first message that's sent by the MDT when it connects to the meter,
        TerminalPresent = 1, //This is the reply the meter sends back after the RQTerminalPresent message has been received.
        SetClock = 2, //The message is sent regularly by the MDT to keep the time in the meter and MDT synchronised.
        NoShowMeter = 30, //Tells the meter the NoShow metering can start
        NoShowMeterAck = 31,  //Ack for No Show Meter Start
        CancelTrip = 73, //Sent from MDT to Cancel, ie no paying assigned Order badge etc.
        /// <summary>
        /// The reply code 70 is lower than its request, CancelTrip (73). Do not assume reply codes
        /// are request plus one.
        /// </summary>
        CancelTripAck = 70, // This is the reply the meter sends back after it has cancelled a meter
        RelayOff = 3, //Turn Key off sent by MDT
        PrintTest = 33, //Tells the meter to print a test string.
        /// <summary>
        /// MeterAction (72) is answered by MeterActionAck (74). ExtendedMeterAction (71) is
        /// answered by 75.
        /// </summary>
        MeterAction = 72, //The MDT sends this message to start, stop, arrive and pay a job. (Close Meter)
        MeterActionAck = 74, // This is the reply the meter sends back after the MeterAction message has been received. 
        ExtendedMeterAction = 71, //Extended version of MeterAction allowing pre booked and TSS/Subsidy payment type selection.
        ExtendedMeterActionAck = 75, 
        RequestStatus = 7, //Asks the meter to return its current status.
        MeterStatus = 10, //Sent by meter, one every second.
        PassengerEvent = 37, //From Meter to MDT when pass on or pass off positice detect.
        CancelPassenger = 68, //Sent from MDT to Cancel, ie no paying assigned Order badge etc.
        CancelPassengerAck = 69, // This is the reply the meter sends back after it has cancelled a meter
        /// <summary>
        /// Custom text must fit 24 characters by 8 lines.
        /// </summary>
        FTJData = 40, //Icabine protocol says we can use this for custom messages, Text width 24 chars x 8 lines max, 1 font size!
        /// <summary>
        /// Internal marker only. Never send it to the meter.
        /// </summary>
        NotSet = 41 // this enum we added for internal loging etc, its not a MegTax command
    }
}
