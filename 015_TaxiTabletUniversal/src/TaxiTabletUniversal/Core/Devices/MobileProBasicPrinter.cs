/*
 * Printer device type whose behaviour all comes from POSPrinterCardeader.
 */
namespace TaxiTabletUniversal.Core.Devices;

public class MobileProBasicPrinter : POSPrinterCardeader
{
    public MobileProBasicPrinter() { }
}
