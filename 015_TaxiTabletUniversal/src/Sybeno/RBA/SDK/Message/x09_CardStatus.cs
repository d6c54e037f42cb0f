using System;
using System.Dynamic;
using TaxiTabletUniversal;

namespace Sybeno.RBA.SDK.Message
{
    /// <summary>
    /// Only a response is defined for card status "09."; x09_SetAllowedPayments uses the same code
    /// for its request.
    /// </summary>
    public class x09_CardStatus
    {
        [RBAMessage("09.")]
        public class Response : BaseMessage, IRBAResponse
        {
            /// <summary>
            /// SMC = SMC Card, WIC = WIC Card, EMV = EMV Card, DamagedInvalid = Damaged/Invalid
            /// </summary>
            public enum CardTypeEnum
            {
                SMC = 0,
                WIC = 1,
                EMV = 2,
                DamagedInvalid = 99,
            }

            private CardTypeEnum _cardType;
            /// <summary>
            /// SMC = SMC Card, WIC = WIC Card, EMV = EMV Card, DamagedInvalid = Damaged/Invalid
            /// </summary>
            public CardTypeEnum CardType
            {
                get
                {
                    return _cardType;
                }
                set
                {
                    _cardType = value;
                }
            }

            /// <summary>
            /// 0 = Original, 1 = Current, 2 = Upgraded to 2 Digits. 
            /// Card version variant or regulation. Original version uses 4 digit Card Mask RCMSmcntrl.msk 
            /// (/rba/pgm/RCMSmcntrl.msk) that cannot be downloaded. <para/>
            /// 
            /// Current version uses a 2 digit Card Mask RCMSmcetrl.msk 
            /// (/rba/pgm/RCMSmcetrl.msk) that can be downloaded. <para/>
            ///
            /// Upgraded to 2 digit version uses a 2 digit Card Mask RCMSmcetrl.msk 
            /// (/rba/pgm/RCMSmcetrl.msk) but only supports the upgraded card table 
            /// (/rba/pgm/TCMSmcetpb.msk) or (/rba/pgm/TCMSmcetpv.msk).
            /// </summary>
            public enum VersionVariantEnum
            {
                Original = 0,
                Current = 1,
                UpgradedTo2Digits = 2
            }

            private VersionVariantEnum _versionVariant;
            /// <summary>
            /// 0 = Original, 1 = Current, 2 = Upgraded to 2 Digits
            /// 
            /// Card version variant or regulation. Original version uses 4 digit Card Mask RCMSmcntrl.msk 
            /// (/rba/pgm/RCMSmcntrl.msk) that cannot be downloaded. 
            /// 
            /// Current version uses a 2 digit Card Mask RCMSmcetrl.msk (/rba/pgm/RCMSmcetrl.msk) that 
            /// can be downloaded. 
            /// 
            /// Upgraded to 2 digit version uses a 2 digit Card Mask RCMSmcetrl.msk 
            /// (/rba/pgm/RCMSmcetrl.msk) but only supports the upgraded card table (/rba/pgm/TCMSmcetpb.msk) or 
            /// (/rba/pgm/TCMSmcetpv.msk).
            /// </summary>
            public VersionVariantEnum VersionVariant
            {
                get
                {
                    return _versionVariant;
                }
                set
                {
                    _versionVariant = value;
                }
            }

            /// <summary>
            /// 0 = Unknown
            /// 1 = Purchase
            /// </summary>
            public enum TransactionTypeEnum
            {
                Unknown = 0,
                Purchase = 1
            }

            private TransactionTypeEnum _transactionType;
            /// <summary>
            /// 0 = Unknown, 1 = Purchase
            /// Unknown = INVALID CARD.
            /// </summary>
            public TransactionTypeEnum TransactionType
            {
                get
                {
                    return _transactionType;
                }
                set
                {
                    _transactionType = value;
                }
            }

            /// <summary>
            /// Index into this string is the CardStatusEnum value: 'I' is 0, 'R' is 1, 'P' is 2.
            /// </summary>
            private const string CardStatusString = "IRP";
            /// <summary>
            /// I = SMC Card Inserted, R = WIC Card Removed, P = Unknown Problem
            /// </summary>
            public enum CardStatusEnum
            {
                SMCInserted = 0,
                SMCRemoved = 1,
                UnknownProblem = 2
            }

            private CardStatusEnum _cardStatus;
            /// <summary>
            /// I = SMC Card Inserted, R = WIC Card Removed, P = Unknown Problem
            /// </summary>
            public CardStatusEnum CardStatus
            {
                get
                {
                    return _cardStatus;
                }
                set
                {
                    _cardStatus = value;
                }
            }

            /// <summary>
            /// Layout is three two-digit numbers then one status letter, in this order.
            /// </summary>
            protected override void ReadFrom(RBAByteReader reader)
            {
                CardType = (CardTypeEnum)reader.ReadDecimalFixed(2);
                VersionVariant = (VersionVariantEnum)reader.ReadDecimalFixed(2);
                TransactionType = (TransactionTypeEnum)reader.ReadDecimalFixed(2);
                // A letter other than I, R or P gives -1, an unnamed CardStatusEnum value.
                CardStatus = (CardStatusEnum)(CardStatusString.IndexOf(reader.ReadStringFixed(1)));
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // CardType is written in two digits so DamagedInvalid (99) fits.
                writer.Write((decimal)CardType,2);
                writer.Write((decimal)VersionVariant, 2);
                writer.Write((decimal)TransactionType, 2);
                writer.Write(CardStatusString.Substring((int)CardStatus, 1));
            }
        }
    }
}
