namespace TaxiTabletUniversal.Core.ClientProtocol;

/// <summary>
/// Undefined is zero, the default, so an unset priority is not mistaken for Standard.
/// </summary>
public enum CoverJobDisplayPriority
{
    Undefined,
    Standard,
    Urgent,
    Critical,
    // The wire's two priority bits by name: bit 0 (value 1) and bit 1 (value 2).
    ExcludeTones = Standard,
    ExcludeFilter = Urgent
}
