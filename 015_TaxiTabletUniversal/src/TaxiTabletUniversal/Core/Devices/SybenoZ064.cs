/*
 * Names the Z064 Sybeno terminal and builds it on SybenoTerminal with true.
 */
namespace TaxiTabletUniversal.Core.Devices;

public class SybenoZ064(): SybenoTerminal(true)
{
    public override string DeviceName => "Sybeno Terminal (Z064)";
}
