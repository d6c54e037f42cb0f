
/*
 * Sorts numeric terminal payment brand ids into broader payment categories such as cash, subsidy
 * or card.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;

public class PaymentTerminalBrand
{
    /// <summary>
    /// The int cast never throws, so unknown or undefined ids fall through to Card rather than
    /// failing.
    /// </summary>
    public static PaymentBrandType GetPaymentBrandType(int terminalPaymentBrandId) =>(PaymentTerminalBrandId)terminalPaymentBrandId switch
    {
        PaymentTerminalBrandId.CASH => PaymentBrandType.Cash,
        PaymentTerminalBrandId.FASTCARD or PaymentTerminalBrandId.ETICKET or PaymentTerminalBrandId.DIGITAL_PRODUCT => PaymentBrandType.Dalvarix,
        PaymentTerminalBrandId.ACT_TSS or PaymentTerminalBrandId.NSW_TTSS or PaymentTerminalBrandId.NT_TSS
            or PaymentTerminalBrandId.QLD_TSS or PaymentTerminalBrandId.TAS_TSP or PaymentTerminalBrandId.CPVV_MPTP => PaymentBrandType.Subsidy,
        PaymentTerminalBrandId.PAYMENT_ON_OTHER_TERMINAL => PaymentBrandType.Other,
        _ => PaymentBrandType.Card
    };
}
