// Stand-in for DataMeshGroup.Fusion (not served here): only the members this project calls.
namespace DataMeshGroup.Fusion.Model
{
    public enum MessageClass { Service, Device, Event }

    public enum MessageCategory { Unknow, Login, Logout, Payment, Abort, TransactionStatus, Reconciliation, Display, Input, Print, Event }

    public enum MessageType { Request, Response, Notification }

    public enum Result { Success = 1, Partial = 2, Failure = 3 }

    public enum ErrorCondition
    {
        Aborted = 1, Busy, Cancel, DeviceOut, InsertedCard, InProgress, LoggedOut, MessageFormat, NotAllowed, NotFound,
        PaymentRestriction, Refusal, UnavailableDevice, UnavailableService, InvalidCard, UnreachableHost, WrongPIN, Refused, NotAvailable
    }

    public enum TerminalEnvironment { Attended, SemiAttended, Unattended }

    public enum SaleCapability { CashierStatus, CashierError, CashierDisplay, POIReplication, CashierInput, CustomerAssistance, CustomerDisplay, CustomerError, CustomerInput, PrinterReceipt, PrinterDocument, EMVContactless, MagStripe, ICC }

    public enum GenericProfile { Basic, Standard, Extended }

    public enum ServiceProfile { Synchro, Batch, OneTimeRes, Reservation, Loyalty, StoredValue, PIN, CardReader, Sound, Communication }

    public enum PaymentInstrumentType { Unspecified, Card, Account }

    public enum PaymentType { Normal, Refund, OneTimeReservation, FirstReservation, UpdateReservation, Completion, CashAdvance, CashDeposit, Recurring, Instalment, IssuerInstalment, PaidOut }

    public enum UnitOfMeasure { Other, Case, Foot, UKGallon, USGallon, Gram, Inch, Kilogram, Pound, Meter, Centimetre, Litre, Centilitre, Ounce, Quart, Pint, Mile, Kilometre, Yard }
}
