/*
 * Point-of-sale states with explicit numbers from -1 to 10; a default value is Available (0), not
 * Unknown.
 */
namespace QuasaTo.Framework.Enums
{
    public enum PosState
    {
        Unknown = -1,
        Available = 0,
        ShiftStarted = 1,
        ShiftEnded = 2,
        Housekeeping = 3,
        Installing = 4,
        StartingShift = 5,
        EndingShift = 6,
        PaymentRequested = 7,
        PartialPaymentRequested = 8,
        Reconciliation = 9,
        ErrorRecovery = 10
    }
}
