/*
 * Receipt printer variant that always passes the Z064 flag to the base class and defaults to 32
 * characters per line.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public class POSPrinterZ064 : POSPrinter
    {
        public override string DeviceName => "Receipt Printer (Z064)";

        public POSPrinterZ064()
            : base(32, true)
        {
        }

        public POSPrinterZ064(int charactersPerLine)
            : base(charactersPerLine, true)
        {
        }
    }
}
