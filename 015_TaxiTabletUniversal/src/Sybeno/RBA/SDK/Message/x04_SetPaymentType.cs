/*
 * Builds and parses the "04." payment-type message. Each payment type travels as one letter, and
 * PaymentTypeString maps each letter to the enum member with the same index. Reading looks the
 * letter up with IndexOf, and writing takes the character at the enum's value. Amounts go out as
 * whole cents through Money.DecimalToCents and come back by dividing by 100. Request and Response
 * share this letter table and amount encoding. They differ only in the first field, which is a
 * force flag in the request and a result code in the response.
 */
using System;
using System.Dynamic;
using TaxiTabletUniversal;
using TaxiTabletUniversal.Core;

namespace Sybeno.RBA.SDK.Message
{
    public class x04_SetPaymentType
    {
        /// <summary>
        /// Letter table for PaymentTypeEnum, matched by position: index 1 is "B", so Credit (1) is
        /// sent as "B", and a read "G" becomes PayPal (6). The letter order must stay aligned with
        /// the enum values.
        /// </summary>
        public const string PaymentTypeString = "ABCDEFG";

        public enum PaymentTypeEnum
        {
            Debit = 0,
            Credit = 1,
            EBTCash = 2,
            ETFoodStamps = 3,
            StoreCharge = 4,
            Loyalty = 5,
            PayPal = 6
        }

        [RBAMessage("04.")]
        public class Request : BaseMessage, IRBARequest
        {
            private bool _forcePaymentType;
            /// <summary>
            /// true = Forces the payment type selected with this command, Default = false.
            /// </summary>
            public bool ForcePaymentType
            {
                get
                {
                    return _forcePaymentType;
                }
                set
                {
                    _forcePaymentType = value;
                }
            }

            private PaymentTypeEnum _paymentType;
            /// <summary>
            /// A = Debit, B = Credit, C = EBTCash, D = ETFoodStamps, E = StoreCharge, F = Loyalty, G = PayPal
            /// </summary>
            public PaymentTypeEnum PaymentType
            {
                get
                {
                    return _paymentType;
                }
                set
                {
                    _paymentType = value;
                }
            }

            private decimal _amount;
            /// <summary>
            /// Amount of item being selected for payment.
            /// </summary>
            public decimal Amount
            {
                get
                {
                    return _amount;
                }
                set
                {
                    _amount = value;
                }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                ForcePaymentType = reader.ReadDecimalFixed(1) != 0;
                // A letter not in the table makes IndexOf return -1, which is cast to an enum
                // value that names no member.
                PaymentType = (PaymentTypeEnum)(PaymentTypeString.IndexOf(reader.ReadStringFixed(1)));
                // The amount is a variable-length field holding whole cents, as WriteTo sends it,
                // so it is converted back to currency units.
                Amount = reader.ReadDecimalField() / 100m;
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // The force flag is a single digit, and ReadFrom treats any non-zero digit as
                // true.
                writer.Write(ForcePaymentType ? "1" : "0");
                writer.Write(PaymentTypeString.Substring((int)PaymentType, 1));
                // For example, an Amount of 12.50 is sent as the field 1250, and the "{0:0}"
                // format writes it without decimal places.
                writer.Write((decimal)Money.DecimalToCents(Amount, AppState.CurrentCulture), "{0:0}");
            }
        }

        [RBAMessage("04.")]
        public class Response : BaseMessage, IRBAResponse
        {
            private ForcePaymentTypeEnum _forcePaymentType;
            public ForcePaymentTypeEnum ForcePaymentType
            {
                get
                {
                    return _forcePaymentType;
                }
                set
                {
                    _forcePaymentType = value;
                }
            }

            public enum ForcePaymentTypeEnum
            {
                Successful = 0,
                Failed = 1,
                ChangedCustomerSelection = 2
            }

            private PaymentTypeEnum _paymentType;
            /// <summary>
            /// A = Debit, B = Credit, C = EBTCash, D = ETFoodStamps, E = StoreCharge, F = Loyalty, G = PayPal
            /// </summary>
            public PaymentTypeEnum PaymentType
            {
                get
                {
                    return _paymentType;
                }
                set
                {
                    _paymentType = value;
                }
            }

            private decimal _amount;
            /// <summary>
            /// Amount of item being selected for payment.
            /// </summary>
            public decimal Amount
            {
                get
                {
                    return _amount;
                }
                set
                {
                    _amount = value;
                }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The digit is cast directly, so 0, 1 and 2 map to Successful, Failed and
                // ChangedCustomerSelection, and any other digit gives an unnamed enum value.
                ForcePaymentType = (ForcePaymentTypeEnum)reader.ReadDecimalFixed(1);
                PaymentType = (PaymentTypeEnum)(PaymentTypeString.IndexOf(reader.ReadStringFixed(1)));
                // As in the request, the amount field holds cents, so a field of 1250 becomes
                // 12.50.
                Amount = reader.ReadDecimalField() / 100m;
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write((decimal)ForcePaymentType);
                writer.Write(PaymentTypeString.Substring((int)PaymentType, 1));
                writer.Write((decimal)Money.DecimalToCents(Amount, AppState.CurrentCulture), "{0:0}");
            }
        }
    }
}
