namespace Sybeno.RBA.SDK
{
    /// <summary>
    /// Framing bytes on the terminal serial link; the values are ASCII control codes and must not
    /// change.
    /// </summary>
    public enum LinkControl : byte
    {
        /// <summary>
        /// Start Of Message
        /// </summary>
        STX = 0x02,

        /// <summary>
        /// End Of Message
        /// </summary>
        ETX = 0x03,

        /// <summary>
        /// Acknowledge
        /// </summary>
        ACK = 0x06,

        /// <summary>
        /// Negative Acknowledge
        /// </summary>
        NAK = 0x15
    }

    /// <summary>
    /// Separators inside a message body, also ASCII control codes fixed by the terminal protocol.
    /// </summary>
    public enum RBAControl : byte
    {
        /// <summary>
        /// Field Separator
        /// </summary>
        FS = 0x1C,

        /// <summary>
        /// Group Separator
        /// </summary>
        GS = 0x1D,

        /// <summary>
        /// Device Control 1
        /// </summary>
        DC1 = 0x11
    }
}
