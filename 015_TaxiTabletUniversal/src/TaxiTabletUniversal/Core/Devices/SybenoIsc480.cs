/*
 * Sets a Sybeno terminal's USB identifier after the base constructor has run.
 */
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices;

public class SybenoIsc480 : SybenoTerminal
{
    public SybenoIsc480() : base()
    {
        _UsbIdentifier = new UsbIdentifier(2816, 97);
    }
}
