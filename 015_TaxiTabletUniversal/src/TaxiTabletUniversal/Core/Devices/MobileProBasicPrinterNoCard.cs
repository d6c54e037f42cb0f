/*
 * Printer device type whose behaviour all comes from POSPrinter.
 */
namespace TaxiTabletUniversal.Core.Devices;

public class MobileProBasicPrinterNoCard : POSPrinter
{
    public MobileProBasicPrinterNoCard() { }
}
