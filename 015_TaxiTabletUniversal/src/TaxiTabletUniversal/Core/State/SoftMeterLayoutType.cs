/*
 * Soft meter layouts, with Standard = 0 as the default value and Ivt = 1.
 */
namespace TaxiTabletUniversal.Core.State;

public enum SoftMeterLayoutType
{
    Standard = 0,
    Ivt = 1,
}
