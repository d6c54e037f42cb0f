/*
 * How a set of conditions must match: none, any, or all.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol;

public enum ConditionsMatchType
{
    None,
    Any,
    All
}
