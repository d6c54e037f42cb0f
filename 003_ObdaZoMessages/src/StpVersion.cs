/*
 * Exposes one internal constant, MessageVersion, a dotted three-part version string.
 */
namespace ObdaZo.Messages;

class StpVersion
{
    public const string MessageVersion = "1.0.11";
}
