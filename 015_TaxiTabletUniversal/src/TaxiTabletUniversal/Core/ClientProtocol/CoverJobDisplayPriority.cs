namespace TaxiTabletUniversal.Core.ClientProtocol;

/// <summary>
/// Undefined is zero, the default, so an unset priority is not mistaken for Standard.
/// </summary>
public enum CoverJobDisplayPriority
{
    Undefined,
    Standard,
    Urgent,
    Critical
}
