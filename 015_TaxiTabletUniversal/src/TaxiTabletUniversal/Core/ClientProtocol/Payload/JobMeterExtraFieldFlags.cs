/*
 * 32-bit set marking which optional fields a job meter message carries. Each member is a single
 * bit, so members combine freely, and Undefined (zero) means no optional field is present. For
 * example, TollsPresent | TipsPresent | MeterTariffNumberPresent is 0x04 | 0x08 | 0x80 = 0x8C.
 * IsMultiHireJob is the highest bit used, 0x00100000.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    #region JobMeterExtraFieldFlags
    [Flags]
    public enum JobMeterExtraFieldFlags : UInt32
    {
        Undefined = 0x00000000,
        CardSwipeInformationPresent = 0x00000001,
        POCMessageToFollow = 0x00000002,
        TollsPresent = 0x00000004,
        TipsPresent = 0x00000008,
        DiscountPresent = 0x00000010,
        CreditCardProcessingFeePresent = 0x00000020,
        LostOrNoMeterOff = 0x00000040,
        MeterTariffNumberPresent = 0x00000080,
        ItemisedLeviesPresent = 0x00000100,
        MaximumExtrasInformationPresent = 0x00000200,
        HasNoShowCharge = 0x00000400,
        PromotionAmountPresent = 0x00000800,
        PromotionCodePresent = 0x00001000,
        BaseAssignedAccountHasBeenRemoved = 0x00002000,
        LeviesPresent = 0x00004000,
        ItemisedExtrasPresent = 0x00008000,
        ItemisedTollsPresent = 0x00010000,
        MeterOffTimePresent = 0x00020000,
        MeterTripIDPresent = 0x00040000,
        SoftmeterTariffIdPresent = 0x00080000,
        IsMultiHireJob = 0x00100000         // ITEM: T431
    }

    #endregion
}
