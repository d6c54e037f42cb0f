namespace TaxiTabletUniversal.Core.ClientProtocol
{
    /// <summary>
    /// The values are stored as integers, so the order of the states must stay fixed.
    /// </summary>
    public enum RCCISecurityCodeStateType
    {
        NotRequired = 0,
        NotEntered = 1,
        IncorrectCodeEntered = 2,
        IncorrectCodeEnteredNTimes = 3,    // We do not keep track of the number of times
        Validated = 4
    }
}
