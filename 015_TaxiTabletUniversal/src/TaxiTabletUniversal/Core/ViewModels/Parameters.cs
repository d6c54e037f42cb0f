/*
 * Value types passed between view models: one identifies a job's payment by job index, job number
 * and payment id, and the other pairs a receipt destination string with whether it is selected.
 */
using MvvmCross.ViewModels;


namespace TaxiTabletUniversal.Core.ViewModels
{
    public struct PaymentDetailsParameter
    {
        public int JobIndex { get; set; }
        public ulong JobNumber { get; set; }
        public Guid PaymentId { get; set; }

        public PaymentDetailsParameter(int jobIndex, ulong jobNumber, Guid paymentId)
        {
            JobIndex = jobIndex;
            JobNumber = jobNumber;
            PaymentId = paymentId;
        }
    }

    public struct DigitalReceiptTarget
    {
        public string Value { get; set; }
        public bool IsSelected { get; set; }

        /// <summary>
        /// Always the negation of IsSelected and has no setter of its own.
        /// </summary>
        public bool IsNotSelected => !IsSelected;

        public DigitalReceiptTarget(string value, bool isSelected)
        {
            Value = value;
            IsSelected = isSelected;
        }
    }
}
