/*
 * A payment screen that runs the base preparation, then adopts the current job only when it is a
 * prepaid driver fixed price above zero, notifies devices of the payment and refreshes every
 * binding.
 */
namespace TaxiTabletUniversal.Core.ViewModels;

public class PrepaymentViewModel : PaymentViewModel
{
    public override void Prepare()
    {
        base.Prepare();

        if (AppState.Jobs.TryGetCurrentJob(out JobData job) &&
            job.IsPrepaidDriverFixedPrice && job.DriverFixedPrice > 0)
        {
            _Job = job;
            AppState.Devices.NotifyPaymentModified(_Job);
            RaiseAllPropertiesChanged();
        }
    }
    
}
