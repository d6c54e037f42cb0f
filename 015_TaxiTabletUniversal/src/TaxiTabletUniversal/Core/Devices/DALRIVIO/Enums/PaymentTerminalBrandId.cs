/*
 * Numbers payment terminal brands, with each family starting on its own multiple of 256: domestic,
 * subsidy and international cards sit below 256, fuel cards start at 256, gift cards and e-tickets
 * at 512, crypto and international networks at 768, loyalty at 1024, and cash and payment on
 * another terminal at 1280.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    public enum PaymentTerminalBrandId
    {
        // PaymentTerminalBrandIdDomesticBasic
        EFTPOS = 1,
        MASTERCARD_DEBIT = 2,
        MASTERCARD_CREDIT = 3,
        VISA_DEBIT = 4,
        VISA_CREDIT = 5,
        AMEX = 6,
        JCB = 7,
        DINERS = 8,
        UNIONPAY_CREDIT = 9,
        /// <summary>
        /// UNIONPAY_DEBIT jumps from 9 to 16, leaving 10 to 15 unused, so brand numbers are not
        /// contiguous and cannot be walked by counting up.
        /// </summary>
        UNIONPAY_DEBIT = 16,

        // PaymentTerminalBrandIdDomesticSubsidy
        DALVARIX_GIFT_CARD = 17,

        // PaymentTerminalBrandIdInternational
        DISCOVER = 18,
        AMEX_INTERNATIONAL = 19,
        DINERS_INTERNATIONAL = 20,
        JCB_INTERNATIONAL = 21,
        MASTERCARD_INTERNATIONAL = 22,
        VISA_INTERNATIONAL = 23,
        UNIONPAY_INTERNATIONAL = 24,
        DISCOVER_INTERNATIONAL = 25,

        // PaymentTerminalBrandIdCardsFuel
        BP_CARD = 256,
        BP_GIFT_CARD = 257,
        FLEET_CARD = 258,
        SHELL_CARD = 259,
        MOTORPASS = 260,
        MOTORCHARGE = 261,
        AMPOL_CARD = 262,
        FREEDOM_FUEL_CARD = 263,
        TRINITY_FUEL_CARD = 264,
        LIBERTY_CARD = 265,
        /// <summary>
        /// CALTEX_STAR_CARD jumps from 265 to 272, another gap inside the fuel card range.
        /// </summary>
        CALTEX_STAR_CARD = 272,
        UNITED_FUEL_CARD = 273,

        // PaymentTerminalBrandIdGiftcardGeneral
        //PaymentTerminalBrandIdGiftcardTss
        FASTCARD = 512,
        //PaymentTerminalBrandIdEticket
        ETICKET =513,
        DIGITAL_PRODUCT =514,
        ACT_TSS = 516,
        NSW_TTSS = 517,
        NT_TSS = 518,
        QLD_TSS = 519,
        TAS_TSP = 520,
        CPVV_MPTP = 521,

        //PaymentTerminalBrandIdCoupon
        //PaymentTerminalBrandIdCryptocurrency
        CRYPTO = 768,
        //PaymentTerminalBrandIdInternationalNetworks
        ALIPAY = 769,
        WECHAT = 770,

        //Royalty
        QANTAS_POINTS = 1024, //Loyalty Card
        DRC = 1025, // Driver Referral Code

        // Cash
        CASH = 1280,
        
        // Other
        PAYMENT_ON_OTHER_TERMINAL = 1281
    }
}
