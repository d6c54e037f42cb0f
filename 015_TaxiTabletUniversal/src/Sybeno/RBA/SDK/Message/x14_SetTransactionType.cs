/*
 * Encodes the "14." message, whose only field sets the transaction type as a two-character number.
 */
using System;
using System.Dynamic;

namespace Sybeno.RBA.SDK.Message
{
    public class x14_SetTransactionType
    {
        [RBAMessage("14.")]
        public class Request : BaseMessage, IRBARequest
        {
            public enum TransactionTypeEnum
            {
                Sale = 0,
                Void = 1,
                Return = 2,
                VoidReturn = 3
            }

            private TransactionTypeEnum _transactionType;
            /// <summary>
            /// 0: Sale
            /// 1: Void
            /// 2: Return
            /// 3: Void-Return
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

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The number is cast directly to the enum, so 0 to 3 give Sale, Void, Return and
                // VoidReturn, and any other value yields an unnamed enum value.
                TransactionType = (TransactionTypeEnum)reader.ReadDecimalFixed(2);
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // Uses the same two-character width that ReadFrom expects.
                writer.Write((decimal)TransactionType,2);
            }
        }
    }
}
