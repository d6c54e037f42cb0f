/*
 * Roster selection bits. All is zero, so HasFlag(All) is true for any value; test for All with
 * equality instead.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    using System;

    #region RosterFlagsEnum

    [Flags]
    public enum RosterFlagsEnum : int
    {
        All = 0x00000000,   // all cars logged on
        PrimaryRoster = 0x00000001,
        NonRoster = 0x00000002,
        SecondaryRoster = 0x00000004,
        TertiaryRoster = 0x00000008,
        Undefined = 0x00000040,
    };

    #endregion
}
