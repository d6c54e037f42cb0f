namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    // The meter's command codes are not in the repository: a real meter needs them filled in from its
    // protocol document. Only Search is given by the code (its log line writes the command as 'B').
    // The others are placeholders numbered in declaration order, as an enum numbers members without
    // values: they keep the message kinds apart in the send queue, which matches on command and
    // subcommand, and they lie below the ASCII letters and digits a meter's commands are made of.
    /// <summary>
    /// Command byte of a frame sent to the meter; CreateMessagePayload sets its top bit for the
    /// binary variant.
    /// </summary>
    public static class OutCommands
    {
        public const byte SetKeyboardDisable = 0;
        public const byte Request = 1;
        public const byte Control = 2;
        public const byte KeyPressed = 3;
        public const byte OpenShiftInfo = 4;
        public const byte CloseShift = 5;
        public const byte OpenShift = 6;
        public const byte SetFixedPrice = 7;
        public const byte SetTariff = 8;
        public const byte GoVacant = 9;
        public const byte ReplaceExtras = 10;
        public const byte SetDiscount = 11;
        public const byte ReadTariffQuestion = 12;
        public const byte SetPointer = 13;
        public const byte SetClock = 14;
        public const byte TaxiLight = 15;
        public const byte GetPendingMessagesStatus = 16;
        public const byte Get = 17;
        public const byte Search = (byte)'B';
        public const byte PrinterSpoolerCommand = 18;
    }
}
