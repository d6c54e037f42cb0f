namespace Sybeno.RBA.SDK.Message
{
	/// <summary>
	/// Control characters of the RBA framing: STX and ETX enclose a frame (see FrameGenerator), ACK
	/// and NAK answer one, and FS and GS separate the fields of a message body.
	/// </summary>
	public static class RBAChars
	{
		public const byte STXByteValue = 0x02;
		public const byte ETXByteValue = 0x03;
		public const byte ACKByteValue = 0x06;
		public const byte NAKByteValue = 0x15;
		public const byte FieldSeperatorByteValue = 0x1C;
		public const byte GroupSeperatorByteValue = 0x1D;
	}
}
