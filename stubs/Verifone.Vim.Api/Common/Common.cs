// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System;

namespace Verifone.Vim.Api.Common
{
    public class TransactionId
    {
        public TransactionId(string id, DateTime timestamp)
        {
            Id = id;
            Timestamp = timestamp;
        }

        public string Id { get; }
        public DateTime Timestamp { get; }

        public override string ToString() => $"TransactionId: Id={Id}, Timestamp={Timestamp:O}";
    }

    public enum TransactionType { PURCHASE, REFUND }

    public enum ReconciliationType { CURRENT, END_OF_DAY }

    public enum EcrCapabilitiesType { CheckoutExportFile, TransactionCancelAllowed, ScreenQRCodeSupported, CardInfoSupported, PrintEnabled }

    public enum ServiceIdentificationType { REVERSAL, RECONCILIATION, ADMIN_MENU }

    public enum FailureErrorType
    {
        AUTHORIZATION_DECLINED, CUSTOMER_CARD_DECLINED, CUSTOMER_PAYMENT_OTHER, ABORTED_BY_CASHIER,
        ABORTED_BY_CUSTOMER, ABORTED_BY_ECR, INVALID_PARAMETERS, NOT_FOUND, BUSY, NOT_LOGGED_IN
    }

    public enum ConfirmType { OK, CANCEL }

    public enum ImageFormatType { BIT_MAP, PNG, JPEG }

    public enum DisplayFormatType { PLAIN_TEXT, HTML, QR_CODE }

    public enum PaymentInstrumentType { CARD, MOBILE, CASH }

    public class Text
    {
        public string PlainText { get; set; } = "";
        public override string ToString() => PlainText;
    }

    public class Content
    {
        public DisplayFormatType Format { get; set; } = DisplayFormatType.PLAIN_TEXT;
        public Text Text { get; set; } = new Text();
        public override string ToString() => Text.PlainText;
    }
}
