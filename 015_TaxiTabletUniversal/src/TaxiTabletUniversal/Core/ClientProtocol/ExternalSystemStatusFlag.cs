/*
 * Status bits combined with OR; Unavailable is zero, meaning no bits are set.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
	[Flags]
	public enum ExternalSystemStatusFlag
	{
		Unavailable = 0x0,
		Available = 0x1,
		OnBreak = 0x2,
		LoggingOn = 0x4,
		LoggingOff = 0x8,
		RequestingBreak =0x10
	}
}
